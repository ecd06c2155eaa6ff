public partial class _Default
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.WebControls.TextBox word;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.TextBox code;
    protected System.Web.UI.WebControls.TextBox tbColor1;
    protected System.Web.UI.WebControls.TextBox tbColor2;
    protected System.Web.UI.WebControls.TextBox tbColor3;
    protected System.Web.UI.WebControls.TextBox tbColor4;
    protected System.Web.UI.WebControls.TextBox tbColor5;
    protected System.Web.UI.WebControls.TextBox tbColor6;
    protected System.Web.UI.WebControls.TextBox tbColor7;
    protected System.Web.UI.WebControls.RadioButtonList theStyle;
    protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
    protected System.Web.UI.WebControls.Label pre;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox tips;
    protected System.Web.UI.WebControls.TextBox tips2;
}
