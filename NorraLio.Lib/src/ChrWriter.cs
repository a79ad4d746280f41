using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace NorraLio.Lib
{
    /// <summary>
    /// Writes a Chart as nested elements whose text content is "key=value" lines, the same layout
    /// ChrReader parses.
    /// </summary>
    public class ChrWriter : IDisposable
    {
        private readonly Stream stream;

        private ChrWriter()
        {
        }

        /// <summary>
        /// The writer takes ownership of the stream: Dispose closes it, even when the caller
        /// supplied it.
        /// </summary>
        public ChrWriter(Stream stream) :
            this()
        {
            this.stream = stream;
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file.
        /// </summary>
        public ChrWriter(string fileName) :
            this(new FileStream(fileName, FileMode.Create))
        {
        }

        /// <summary>
        /// A null chart writes nothing. Output order is chart parameters, windows with their
        /// indicators and objects, then the expert. Disposing the XmlWriter flushes it but leaves
        /// the stream open, because CloseOutput defaults to false.
        /// </summary>
        public void Write(Chart chart)
        {
            if (chart == null)
                return;

            // Without the declaration, the output begins directly with the chart element.
            var xmlWriterSettings = new XmlWriterSettings {OmitXmlDeclaration = true};
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings))
            {
                if (xmlWriter == null)
                    return;

                //<chart>
                xmlWriter.WriteStartElement("chart");

                //<chart params> content = ([^<]+) </chart params>
                WriteParamsAsXmlText(chart.Parameters, xmlWriter);

                foreach (var window in chart.Windows)
                {
                    //<window>
                    xmlWriter.WriteStartElement("window");

                    //<window params> content = {PARAM1}={VALUE1} lf </window params>
                    WriteParamsAsXmlText(window.Parameters, xmlWriter);

                    foreach (var indicator in window.Indicators)
                    {
                        //<indicator>
                        xmlWriter.WriteString(Environment.NewLine);
                        xmlWriter.WriteStartElement("indicator");

                        //<indicator params> content = {PARAM1}={VALUE1} lf </indicator params>
                        WriteParamsAsXmlText(indicator.Parameters, xmlWriter);

                        foreach (var obj in indicator.Objects)
                        {
                            //<object>
                            xmlWriter.WriteString(Environment.NewLine);
                            xmlWriter.WriteStartElement("object");

                            //<object params> content = {PARAM2}={VALUE2} lf </object params>
                            WriteParamsAsXmlText(obj.Parameters, xmlWriter);

                            //</object>
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteString(Environment.NewLine);
                        }

                        //</indicator>
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteString(Environment.NewLine);
                    }

                    //</window>
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteString(Environment.NewLine);
                }

                if (chart.Expert != null)
                {
                    //<expert>
                    xmlWriter.WriteString(Environment.NewLine);
                    xmlWriter.WriteStartElement("expert");

                    //<expert params> content = {PARAM}={VALUE} lf </expert params>
                    WriteParamsAsXmlText(chart.Expert.Parameters, xmlWriter);

                    //<inputs>
                    xmlWriter.WriteString(Environment.NewLine);
                    xmlWriter.WriteStartElement("inputs");

                    //<inputs params> content = {PARAM}={VALUE} lf </inputs params>
                    WriteParamsAsXmlText(chart.Expert.Inputs, xmlWriter);

                    //</inputs>
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteString(Environment.NewLine);

                    //</expert>
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteString(Environment.NewLine);
                }
                xmlWriter.WriteString(Environment.NewLine);

                //</chart>
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// A null dictionary writes nothing. Otherwise it writes a newline, then one "key=value"
        /// line per entry, in Hashtable enumeration order, not insertion order. Values are written
        /// as they are, unescaped, as the terminal writes them and ChrReader reads them.
        /// </summary>
        private static void WriteParamsAsXmlText(IDictionary hashtable, XmlWriter xmlWriter)
        {
            if (hashtable == null)
                return;

            xmlWriter.WriteString(Environment.NewLine);
            foreach (var key in hashtable.Keys)
            {
                xmlWriter.WriteRaw(string.Format("{0}={1}{2}", key, hashtable[key], Environment.NewLine));
            }
        }

        public void Dispose()
        {
            if (stream != null)
                stream.Close();
            GC.SuppressFinalize(this);
        }
    }
}
