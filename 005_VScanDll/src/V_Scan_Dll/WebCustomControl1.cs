/*
 * Defines an ASP.NET server control that writes its Text property, unencoded, inside the
 * WebControl's outer tag. Text is stored in ViewState so it survives postbacks, and it reads as an
 * empty string when unset.
 */
using System;

using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace V_Scan_Dll
{
    /// <summary>
    /// ToolboxData is the markup the designer inserts when the control is dropped onto a page.
    /// </summary>
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:WebCustomControl1 runat=server></{0}:WebCustomControl1>")
    ]
    public class WebCustomControl1 : WebControl
    {
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)
        ]
        public string Text
        {
            get
            {
                String s = (String)ViewState["Text"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["Text"] = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            output.Write(Text);
        }
    }
}
