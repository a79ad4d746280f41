/*
 * Declares an internal contract for looking up phrases by code and translating a page.
 */
namespace NorraLio.Controls.Interfaces
{
    interface IAmLocalizable
    {
        string GetPhrase(object phraseCode);

        void TranslatePage();
    }
}
