/*
 * Converts a schedule record to and from an XML string. The root holds a ScheduleElement of
 * attributes, an Instance element and a Target element. GetSchedulerFromString reads the
 * attributes and keeps Target as raw XML text. It hands the Instance element to the parser that
 * matches ScheType, and GetStringFromInstance rebuilds the same layout. Dates are written and read
 * with the invariant culture, so a round trip does not depend on the machine's locale.
 */
using System;
using System.Xml.Linq;
using System.Threading;

namespace GeneralLib.SchedulerUtil {
  public class BELLARIAScheduler {
    public DateTime LastRun = DateTime.MinValue;
    public DateTime NextRun = DateTime.MinValue;
    public String Message = String.Empty;
    public ScheduleType ScheType;
    public ScheduleBase ScheInstance;
    public String ScheduleName = String.Empty;
    public String ScheduleId;
    public String TargetStr;
    public ScheduleStatus Status;
    public String CreatedBy = String.Empty;
    public DateTime CreatedOn = DateTime.MinValue;
    public DateTime LastModified = DateTime.MinValue;
    public String TargetDomain = String.Empty;

    public static ParameterizedThreadStart DelTarget;
    
    public static BELLARIAScheduler GetSchedulerFromString( String xmlStr ){
      BELLARIAScheduler sche = null;
      XElement root, scheXml;
      // Malformed XML throws here. Each attribute read below must be present, because a missing
      // one makes Attribute return null and the following .Value throws.
      root = XElement.Parse( xmlStr );
      sche = new BELLARIAScheduler();
      scheXml = root.Element( (XName) "ScheduleElement" );
      sche.ScheduleName = scheXml.Attribute( (XName) "ScheduleName" ).Value;
      sche.ScheduleId = scheXml.Attribute( (XName) "ScheduleId" ).Value;
      // Enum.Parse takes the name that GetStringFromInstance writes, and throws on an unknown
      // name.
      sche.ScheType = (ScheduleType) System.Enum.Parse( typeof( ScheduleType ), scheXml.Attribute( (XName) "ScheType" ).Value );
      sche.Status = (ScheduleStatus)System.Enum.Parse(typeof(ScheduleStatus), scheXml.Attribute("Status").Value);
      sche.Message = scheXml.Attribute( (XName) "Message" ).Value;
      sche.TargetDomain = scheXml.Attribute( (XName) "TargetDomain" ).Value;
      sche.CreatedBy = scheXml.Attribute( (XName) "CreatedBy" ).Value;
      // The invariant format is "MM/dd/yyyy HH:mm:ss", so fractions of a second and DateTimeKind
      // do not survive the round trip.
      sche.CreatedOn = DateTime.Parse( scheXml.Attribute( (XName) "CreatedOn" ).Value, System.Globalization.CultureInfo.InvariantCulture );
      sche.LastRun = DateTime.Parse(scheXml.Attribute("LastRun").Value, System.Globalization.CultureInfo.InvariantCulture);
      sche.NextRun = DateTime.Parse(scheXml.Attribute("NextRun").Value, System.Globalization.CultureInfo.InvariantCulture);

      sche.LastModified = DateTime.Parse( scheXml.Attribute( (XName) "LastModified" ).Value, System.Globalization.CultureInfo.InvariantCulture );
      // A missing Target becomes the text of an empty Target element, so TargetStr is always
      // parseable XML when it is written back.
      sche.TargetStr = ( root.Element( (XName) "Target" ) ?? new XElement( (XName) "Target", String.Empty ) ).ToString();
      // Any ScheType without a case leaves ScheInstance null, and GetStringFromInstance then fails
      // when it calls ScheInstance.
      switch( sche.ScheType ){
        case ScheduleType.Once: {
            // A missing Instance is replaced by an empty one, so each GetInstanceFromString still
            // receives an XML element.
            sche.ScheInstance = OnceSchedule.GetInstanceFromString( ( root.Element( (XName) "Instance" ) ?? new XElement( (XName) "Instance" ) ).ToString() );
            break;
          }
        case ScheduleType.Daily: {
            sche.ScheInstance = DailySchedule.GetInstanceFromString( ( root.Element( (XName) "Instance" ) ?? new XElement( (XName) "Instance" ) ).ToString() );
            break;
          }
        case ScheduleType.Weekly: {
            sche.ScheInstance = WeeklySchedule.GetInstanceFromString( ( root.Element( (XName) "Instance" ) ?? new XElement( (XName) "Instance" ) ).ToString() );
            break;
          }
        case ScheduleType.Monthly: {
            sche.ScheInstance = MonthlySchedule.GetInstanceFromString( (
            root.Element( (XName) "Instance" ) ?? new XElement( (XName) "Instance" ) ).ToString() );
            break;
          }
      }
      return sche;
    }


    public String GetStringFromInstance() {
      XElement root, attrXml, targetXml, scheXml;
      root = new XElement((XName)"Scheduler");
      attrXml = new XElement((XName)"ScheduleElement");
      // ScheduleId and the other string fields must be non-null, because XAttribute throws on a
      // null value. Enum fields are written as their names.
      attrXml.Add(new XAttribute((XName)"ScheduleName", this.ScheduleName), new XAttribute((XName)"ScheduleId", this.ScheduleId), new XAttribute((XName)"ScheType", this.ScheType),
        new XAttribute((XName)"Status", this.Status), new XAttribute((XName)"Message", this.Message), new XAttribute((XName)"TargetDomain", this.TargetDomain), new XAttribute((XName)"CreatedBy", this.CreatedBy), 
        new XAttribute((XName)"CreatedOn", this.CreatedOn.ToString(System.Globalization.CultureInfo.InvariantCulture)),
        new XAttribute((XName)"LastModified", this.LastModified.ToString(System.Globalization.CultureInfo.InvariantCulture)), 
        new XAttribute((XName)"LastRun", this.LastRun.ToString(System.Globalization.CultureInfo.InvariantCulture)), new XAttribute((XName)"NextRun", this.NextRun.ToString(System.Globalization.CultureInfo.InvariantCulture)));
      root.Add(attrXml);
      scheXml = XElement.Parse(ScheInstance.GetStringFromInstance());
      // Renaming the element to Instance lets the loader find it whatever root name the instance's
      // own serializer used.
      scheXml.Name = "Instance";
      root.Add(scheXml);
      // TargetStr is parsed back into an element so that it nests as XML rather than being escaped
      // as text.
      targetXml = XElement.Parse(TargetStr);
      root.Add(targetXml);
      return root.ToString();
    }
  }

  
}
