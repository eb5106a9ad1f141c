/*
 * The HTML pieces and images the results page is built from.
 */
using System.Drawing;

namespace TeldaLin.Assist.Client
{
    /// <summary>
    /// HTML fragments of the results report; ConfigurationResults replaces the bracketed
    /// placeholders.
    /// </summary>
    internal static class ReportTemplates
    {
        internal static string headertemplate
        {
            get { return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><style>body{font-family:Tahoma,sans-serif;font-size:8pt} h2{font-size:10pt} .codes{color:#808080}</style></head><body>\r\n"; }
        }

        internal static string sectiontemplate
        {
            get { return "<h2><img src=\"[image]\"> [section title]</h2>\r\n"; }
        }

        internal static string problemtemplate
        {
            get { return "<p><b>[problem title]</b><br>[problem description]<br><span class=\"codes\">[problem codes]</span></p>\r\n"; }
        }

        internal static string solutiontemplate
        {
            get { return "<p><i>[solution title]</i><br>[problem solution]</p>\r\n"; }
        }

        internal static string footertemplate
        {
            get { return "</body></html>\r\n"; }
        }

        internal static string SavedReportTemplate
        {
            get { return headertemplate + "<img src=\"[banner]\">[overview]\r\n[problemlist]\r\n<img src=\"smallreportbanner.jpg\">" + footertemplate; }
        }

        /// <summary>
        /// Blank placeholder: the original banner is not in this repository.
        /// </summary>
        internal static Bitmap smallreportbanner
        {
            get { return new Bitmap(200, 20); }
        }
    }
}
