// Stand-in for the Crystal Reports viewer control, which no package registry serves.
// It is a plain Windows Forms control with only the members that FormReportPreview's designer
// code sets beyond those every control has. It renders nothing: no report engine is written.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Control
    {
        public int ActiveViewIndex { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }
    }
}
