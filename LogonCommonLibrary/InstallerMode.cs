/*
 * Keeps an installer mode string in Mode.xml in the executable's folder: Load reads it and Save
 * writes it. Both catch every exception and print its message; Load then returns an object with
 * Mode empty, and Save returns false.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace LogonCommonLibrary
{
    public class InstallerMode
    {
        public static readonly string attrMode;
        public static readonly string attrParentElt;
        public string Mode;
        /// <summary>
        /// Create installer mode object from xml file
        /// </summary>
        public static InstallerMode Load()
        {
            XElement el;

            var o = new InstallerMode();
            try
            {
                // If the file is missing, or the root has no Mode child (Element returns null and
                // Value throws), the returned Mode stays empty.
                if (System.IO.File.Exists(System.IO.Path.Combine(LogonCommonVariables.GetExeDirectory, "Mode.xml")))
                {
                    el = XElement.Load(System.IO.Path.Combine(LogonCommonVariables.GetExeDirectory, "Mode.xml"));
                    o.Mode = el.Element(attrMode).Value;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return (o);
        }
        /// <summary>
        /// save xml data to file stored in exe folder
        /// </summary>
        public bool Save()
        {
            var o = false;
            try
            {
                // The root and the child are both named Mode, so Save writes
                // <Mode><Mode>value</Mode></Mode>, the shape Load reads.
                XElement el = new XElement(attrParentElt);
                el.Add(new XElement(attrMode, Mode));
                el.Save(System.IO.Path.Combine(LogonCommonVariables.GetExeDirectory, "Mode.xml"));
                o = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return o;
        }

        public InstallerMode()
        {
            Mode = string.Empty;
        }
        static InstallerMode()
        {
            attrParentElt = "Mode";
            attrMode = "Mode";
        }
    }
}
