/*
 * Holds one domain's mail server settings and stores them as an XML file in that domain's folder
 * under the configuration directory. Save gets the XML from ConvertInstanceToXml, which encrypts
 * the password, and writes it to disk. Load reads the file and passes its text to
 * ConvertXmlToInstance, which decrypts the password and fills in defaults for missing elements.
 * Both directions use the element names in the static fields, so renaming one stops older files
 * from being read.
 */
using System;
using System.Xml.Linq;
using System.IO;
using GeneralLib.PasswordUtil;

namespace GeneralLib
{
  public class MailServerConfiguration
  {
    public static readonly string attrHost = "Host";
    public static readonly string attrPort = "Port";
    public static readonly string attrTimeout = "TimeOut";
    public static readonly string attrSender = "Sender";
    public static readonly string attrUser = "LoginMailId";
    public static readonly string attrPwd = "LoginPassword";
    public static readonly string attrSsl = "SSL";

    /// <summary>
    /// Port is left at 0 here, while parsing a file with no Port element gives 25.
    /// </summary>
    public MailServerConfiguration()
    {
      HostName = string.Empty;
      TimeOut = 100;
    }

    public string HostName;
    public int Port;
    public int TimeOut;
    public string SenderId;
    public string LoginMailId;
    public string LoginPassword;
    public bool EnableSSL;
    /// <summary>
    /// To save the Setting as XML file
    /// </summary>
    public bool Save(string domainName,out string message)
    {
      bool retVal = false;
      string path;
      message = string.Empty;
      try
      {
        // The element has no parent, so parsing its string gives a root that can be saved as a
        // document on its own.
        XElement root = XElement.Parse(ConvertInstanceToXml());

        // The file is saved as config directory, then domain name, then file name. If the domain
        // folder does not exist, the save throws, Save returns false and the exception text goes
        // to message.
        path = Path.Combine(GeneralVariables.GetConfigDirectory, domainName);
        path = Path.Combine(path, GeneralVariables.MailServerConfigurationFileName);
        root.Save(path);
        message = "Saved successfully.";

        retVal = true;
      }
      catch (Exception ex)
      {
        message = ex.Message;
      }
      return retVal;

    }

    /// <summary>
    /// To convert mail server configuration instance to xml str
    /// </summary>
    public string ConvertInstanceToXml()
    {
       
      XElement e;
      e = new XElement(XmlTags.MailServerTag);
      e.Add(new XElement(attrHost, HostName));
      e.Add(new XElement(attrPort, Port));
      e.Add(new XElement(attrTimeout, TimeOut));
      e.Add(new XElement(attrSender, SenderId));
      e.Add(new XElement(attrUser, LoginMailId));
      // The value stored is encrypted. ConvertXmlToInstance reverses it with the matching decrypt
      // call.
      e.Add(new XElement(attrPwd, PasswordUtils.GetEncryptPasswordString(LoginPassword)));
      e.Add(new XElement(attrSsl, EnableSSL));
      return e.ToString();
    }
    
    /// <summary>
    /// To convert From xml to MailServerConfiguration Instance
    /// </summary>
    public static MailServerConfiguration ConvertXmlToInstance(string xmlStr)
    {
     
      MailServerConfiguration retVal = new MailServerConfiguration();
      try
      {
        XElement root = XElement.Parse(xmlStr);
        // A missing element becomes an empty string. Port defaults to 25, TimeOut to 100 and SSL
        // to false.
        retVal.HostName = (root.Element(attrHost) ?? new XElement(attrHost, string.Empty)).Value;

        // Text that is not a number throws here. For example, Port "abc" keeps HostName, leaves
        // Port 0 and TimeOut 100, and the remaining strings null.
        retVal.Port = int.Parse((root.Element(attrPort) ?? new XElement(attrPort, "25")).Value);

        retVal.TimeOut = int.Parse((root.Element(attrTimeout) ?? new XElement(attrTimeout, "100")).Value);


        retVal.SenderId = (root.Element(attrSender) ?? new XElement(attrSender, string.Empty)).Value;
        
        retVal.LoginMailId = (root.Element(attrUser) ?? new XElement(attrUser, string.Empty)).Value;
        retVal.LoginPassword = PasswordUtils.GetDecryptedPasswordString((root.Element(attrPwd) ?? new XElement(attrPwd, string.Empty)).Value);

        retVal.EnableSSL = bool.Parse((root.Element(attrSsl) ?? new XElement(attrSsl, "false")).Value);
      }
      catch (Exception ex)
      {
        // On failure the partly filled instance is returned, never null.
        Console.WriteLine(ex.Message);
      }
      
      return retVal;
    }

    /// <summary>
    /// To Load the saved xml into MailServerConfiguration Instance
    /// </summary>
    public static MailServerConfiguration Load(string domainName)
    {
      MailServerConfiguration retVal = null;
      string path;

      path = Path.Combine(GeneralVariables.GetConfigDirectory, domainName);
      path = Path.Combine(path, GeneralVariables.MailServerConfigurationFileName);
      // A missing file gives null, so callers must check the result before using it.
      if (!File.Exists(path))
      {
        
        retVal = null;
        return retVal;
      }
      else
      {

        retVal = new MailServerConfiguration();
      }

      try
      {
        XElement root = XElement.Load(path);
       
        // If the file cannot be read or parsed, the default instance created above is returned.
        retVal = ConvertXmlToInstance(root.ToString());
        
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
      }
      
      return retVal;
    }

    static MailServerConfiguration()
    {
      attrHost = "Host";
      attrPort = "Port";
      attrTimeout = "TimeOut";
      attrSender = "Sender";
      attrUser = "LoginMailId";
      attrPwd = "LoginPassword";
      attrSsl = "SSL";
      
    }

  }
}
