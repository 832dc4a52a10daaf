using System;

namespace ADAuditReports
{
    public partial class UCReports
    {
        private sealed partial class ReportRequest
        {
            /// <summary>The report screen the request runs on.</summary>
            public UCReports Owner;
            /// <summary>
            /// Receives the error text from the report data calls' out parameter.
            /// </summary>
            public string message;
            /// <summary>
            /// Both dates are passed unchanged to the report queries; null passes through.
            /// </summary>
            public DateTime? startDate;
            public DateTime? endDate;
        }
    }
}
