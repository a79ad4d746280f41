/*
 * Finish page variant with an extra row holding a site link. Clicking the link marks it visited
 * and opens a fixed web address.
 */
using System.Windows.Forms;

namespace NorraLio.Installer.Common.PartnerSpecificControls.TALNEREX
{
    public partial class FinishPageTALNEREX : FinishPage
    {
        public FinishPageTALNEREX()
        {
            InitializeComponent();

            tlpCongratulations.Top = 3;

            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FinishPageTALNEREX));
            // Re-applies this class's resources to the inherited support link, so its texts come
            // from this page's resource set.
            resources.ApplyResources(linkContactSupport, linkContactSupport.Name);
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkTALNEREXSite.LinkVisited = true;
            Lib.Utils.OpenLink("http://www.partner-site.example", e);
        }
    }
}
