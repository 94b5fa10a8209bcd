// Stand-in for the AjaxControlToolkit CalendarExtender, which NuGet does not serve here.
// It keeps the two properties the pages set and renders nothing: the date boxes take typed dates.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
        public string Format { get; set; }
    }
}
