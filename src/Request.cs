/*
 * Holds one leave request as read by GetPendingRequest, with every column kept as text rather than
 * typed dates, times or numbers.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace Leave_request
{
    public class Request
    {
        /// <summary>
        /// Key of the tbl_leave_request row; ShowRequest keeps it in ViewState so that UpdateStatus
        /// updates that row.
        /// </summary>
        public string ID { get; set; }
        public string emp_ID { get; set; }
        public string RequestDate { get; set; }
        public string LeaveDate { get; set; }
        public string emp_name { get; set; }
        public string leave_type { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string reason { get; set; }
        public string leaveDuration { get; set; }
        public string starttime { get; set; }
        public string endtime { get; set; }
        public string totalhours { get; set; }
        public string location { get; set; }
    }
}
