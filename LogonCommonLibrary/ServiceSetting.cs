/*
 * Holds a service's TCP port, startup application and host, and stores them as child elements of
 * one XML root. Load rebuilds an instance from a file written by Save and fills in defaults for
 * missing elements.
 */
using System;
using System.Xml.Linq;
using System.IO;

namespace LogonCommonLibrary
{
    public class ServiceSetting
    {
        public int TcpPort;
        public string StartUpApp;
        public string Host;

        private const string rootElt = "servicesettings";
        private const string portElt = "port";
        private const string dateElt = "date";
        private const string shortcutElt = "shortcut";
        private const string startupappElt = "startupapp";
        private const string hostELt = "host";

        /// <summary>
        /// Writes only the port, startupapp and host elements and overwrites any existing file.
        /// </summary>
        public void Save(string filePath)
        {
            //Create XElement for saving
            XElement root = new XElement((XName)rootElt);
            root.Add(new XElement((XName)portElt, TcpPort));
            root.Add(new XElement((XName)startupappElt, StartUpApp));
            root.Add(new XElement((XName)hostELt, Host));
            root.Save(filePath);
        }

        public static ServiceSetting Load(string filePath)
        {
            ServiceSetting setting;

            if (File.Exists(filePath))
            {
                XElement root = XElement.Load(filePath);
                setting = new ServiceSetting();
                // A missing port element falls back to the default port, but non-numeric text
                // makes Int32.Parse throw.
                setting.TcpPort = Int32.Parse(root.Element((XName)portElt)?.Value ?? LogonCommonVariables.DefaultTcpPort.ToString());
                setting.StartUpApp = root.Element((XName)startupappElt)?.Value ?? "";
                setting.Host = root.Element((XName)hostELt)?.Value ?? "";
            }
            else
            {
                // Callers must handle a null result when the file is missing.
                setting = null;
            }
            
            return setting;
        }
        /// <summary>
        /// Starts with the default port so a new instance holds a usable port before any value is
        /// assigned.
        /// </summary>
        public ServiceSetting()
        {
            TcpPort = LogonCommonVariables.DefaultTcpPort;
        }
    }
}
