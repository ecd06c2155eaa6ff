<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>彩色文字代码生成</title>
    <script type="text/javascript">
        var selected = null;
        function selectOnclick(obj) {
            obj.select();
            selected = obj;
        }
        function selectout() {
            if (selected) selected.setSelectionRange(0, 0);
            selected = null;
        }
        var picker = null;
        function GetColor(box) {
            if (!picker) {
                picker = document.createElement("input");
                picker.type = "color";
                picker.style.cssText = "position:absolute;width:0;height:0;padding:0;border:0;opacity:0;";
            }
            box.parentNode.insertBefore(picker, box.nextSibling);
            picker.value = box.value;
            picker.onchange = function () {
                box.value = picker.value.toUpperCase();
                box.style.background = box.value;
                box.style.color = box.value;
            };
            picker.click();
        }
        window.onload = function () {
            var inputs = document.getElementsByTagName("input");
            for (var i = 0; i < inputs.length; i++)
                if (inputs[i].getAttribute("alt") == "clrDlg")
                    inputs[i].onclick = function () { GetColor(this); };
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>文字：<br />
            <asp:TextBox ID="word" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox></p>
        <p>颜色：
            <asp:TextBox ID="tbColor1" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor2" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor3" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor4" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor5" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor6" runat="server" Columns="7"></asp:TextBox>
            <asp:TextBox ID="tbColor7" runat="server" Columns="7"></asp:TextBox></p>
        <asp:RadioButtonList ID="theStyle" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">线性渐变</asp:ListItem>
            <asp:ListItem Value="1">彩虹交替</asp:ListItem>
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="0" Selected="True">[ftc=#..]标签</asp:ListItem>
            <asp:ListItem Value="1">HTML &lt;font&gt;标签</asp:ListItem>
            <asp:ListItem Value="2">[color=#..]标签</asp:ListItem>
        </asp:RadioButtonList>
        <p><asp:Button ID="Button2" runat="server" Text="生成代码" OnClick="Button2_Click" />
            <asp:Button ID="Button1" runat="server" Text="分段" OnClick="Button1_Click" /></p>
        <p>代码：<br />
            <asp:TextBox ID="code" runat="server" TextMode="MultiLine" Rows="8" Columns="60"></asp:TextBox></p>
        <asp:Label ID="pre" runat="server"></asp:Label>
        <asp:TextBox ID="tips" runat="server" Visible="false" Text="<font color='#0000ff'>欢</font><font color='#2b00d4'>迎</font><font color='#5600a9'>光</font><font color='#81007e'>临</font><font color='#ac0053'>本</font><font color='#d70028'>论</font><font color='#ff0000'>坛</font>"></asp:TextBox>
        <asp:TextBox ID="tips2" runat="server" Visible="false" Text="<font color='#0000FF'>欢</font><font color='#FF0000'>迎</font><font color='#0000FF'>光</font><font color='#FF0000'>临</font><font color='#0000FF'>本</font><font color='#FF0000'>论</font><font color='#0000FF'>坛</font>"></asp:TextBox>
    </form>
</body>
</html>
