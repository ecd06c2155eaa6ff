/*
 * Builds coloured markup from the text in the word box, one colour per character, and shows both
 * the markup and a rendered preview. Page_Load decrypts three strings with Lab.Decrypt, decides
 * whether an extra notice is appended to the output, and styles the seven colour boxes as
 * swatches. Button2_Click reads up to seven colours and does one of two things: it splits the text
 * into equal segments and fades each between two neighbouring colours through ShowColorFont and
 * arrColorFont, or it cycles the colours through ShowRainbow. Button1_Click builds a similar
 * gradient from three colours through ColorFont and writes it straight to the response.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class _Default : System.Web.UI.Page
{
    /// <summary>
    /// Set by Page_Load on each request and read by Button2_Click; when true the decrypted sT and
    /// sU are appended to the output.
    /// </summary>
    bool showCopy = false;

    /// <summary>
    /// Ciphertexts for Lab.Decrypt; Page_Load overwrites each field with its plaintext, and since a
    /// new page instance serves each request they are decrypted once per request.
    /// </summary>
    string sT = "XRAqzO+B1vsZVg6MZAe3hZv+bI/UlGRRcIeUyexBqOw=";
    string sU = "XRAqzO+B1vumlYKYRuCpOPyXPbzVqrpk9/fwSiXjVGLTEOlEDOxTIy3CVO/EQElsRCDK9HywYJyvPghgmIyaPZI9DIMWViuPPMBvncr/O6M4O2phsOBlLA==";
    
    /// <summary>
    /// Its plaintext is searched for in the request's host name.
    /// </summary>
    string sC = "Pjob7m7LjzhWa1G+DFaJMg==";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The line-break prefix makes the appended text start on a new line after the markup in
        // the code box.
        sT = "\n\r" + Lab.Decrypt(sT);
        sU = Lab.Decrypt(sU);
        sC = Lab.Decrypt(sC);

        // Time elapsed since a fixed date; only TotalDays is used below.
        TimeSpan ts = DateTime.Now - Convert.ToDateTime("2007-11-11 00:00:00");

        // Both must hold for the notice: the host name does not contain the decrypted sC, and more
        // than 11 days have passed since that date.
        if (this.Request.Url.Host.IndexOf(sC) < 0 && ts.TotalDays > 11.0d)
        {
            showCopy = true;
        }

        //如果是第一次加载页面
        if (!this.Page.IsPostBack)
        {
            //默认取值
            tbColor1.Text = "#0000FF";
            // Only boxes 1 and 7 get defaults and the empty boxes are dropped by SplitNull, so by
            // default Button2 fades one segment from blue to red, while Button1, which reads only
            // boxes 1 to 3, finds a single colour and reports an error.
            tbColor7.Text = "#FF0000";

            //鼠标单击全部选中文本框里的内容
            word.Attributes.Add("onClick", "selectOnclick(this);");
            word.Attributes.Add("onmouseout", "selectout();");

            //鼠标单击全部选中文本框里的内容
            code.Attributes.Add("onClick", "selectOnclick(this);");
            code.Attributes.Add("onmouseout", "selectout();");

            //线性帖子效果预览
            pre.Text = "<br><b>线性渐变：</b><br>" + tips.Text;

            //彩虹帖子效果预览
            pre.Text += "<br><b>彩虹交替：</b><br>" + tips2.Text;

        }

        //给文本框绑定脚本函数，用来弹出颜色选择器，GetColor中直接取对应的文本框内容作为颜色输入参数
        tbColor1.Attributes.Add("alt", "clrDlg");
        // This runs on every request, not only the first, so the style follows the box's current
        // text, including a colour posted back; text and background share the colour so the box
        // shows as a solid swatch.
        tbColor1.Attributes.Add("style", "background:" + this.tbColor1.Text + ";color:" + this.tbColor1.Text + ";");
        tbColor1.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor2.Attributes.Add("alt", "clrDlg");
        tbColor2.Attributes.Add("style", "background:" + this.tbColor2.Text + ";color:" + this.tbColor2.Text + ";");
        tbColor2.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor3.Attributes.Add("alt", "clrDlg");
        tbColor3.Attributes.Add("style", "background:" + this.tbColor3.Text + ";color:" + this.tbColor3.Text + ";");
        tbColor3.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor4.Attributes.Add("alt", "clrDlg");
        tbColor4.Attributes.Add("style", "background:" + this.tbColor4.Text + ";color:" + this.tbColor4.Text + ";");
        tbColor4.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor5.Attributes.Add("alt", "clrDlg");
        tbColor5.Attributes.Add("style", "background:" + this.tbColor5.Text + ";color:" + this.tbColor5.Text + ";");
        tbColor5.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor6.Attributes.Add("alt", "clrDlg");
        tbColor6.Attributes.Add("style", "background:" + this.tbColor6.Text + ";color:" + this.tbColor6.Text + ";");
        tbColor6.Attributes.Add("onselectstart", "event.returnValue=false;");

        tbColor7.Attributes.Add("alt", "clrDlg");
        tbColor7.Attributes.Add("style", "background:" + this.tbColor7.Text + ";color:" + this.tbColor7.Text + ";");
        tbColor7.Attributes.Add("onselectstart", "event.returnValue=false;");
    }

    #region 彩虹颜色效果的函数

    /// <summary>
    /// Gives each character of word the next colour in color, starting over after the last, so
    /// colours A and B on "abc" give A, B, A. Type picks the markup: 0 and 2 are bracket tags with
    /// the character unencoded, 1 is an HTML font tag with colour and character encoded, and any
    /// other value yields an empty string. Colours are expected without '#', which is added here.
    /// </summary>
    private string ShowRainbow(string word, string[] color, int Type)
    {
        int length = color.Length;
        int i = 0;
        StringBuilder sb = new StringBuilder(); //创建一个StringBuilder对象
        for (int k = 0; k < word.Length; k++)
        {
            string s = color[i];
            switch (Type)
            {
                case 0: sb.Append("[ftc=#" + s + "]" + word[k] + "[/ft]");
                    break;
                case 1: sb.Append("<font color='#" + HtmlText(s) + "'>" + HtmlText(word[k].ToString()) + "</font>");
                    break;
                case 2: sb.Append("[color=#" + s + "]" + word[k] + "[/color]");
                    break;
                default: break;
            }
            i++;
            //取完一轮就回到第一个颜色继续取模
            if (i == length)
            {
                i = 0;
            }
        }

        return sb.ToString();

    }

    #endregion

    #region 线性渐变颜色效果的函数

    /// <summary>
    /// 颜色字符串渐变效果
    /// </summary>
    /// <param name="word"></param>
    /// <param name="startColor"></param>
    /// <param name="endColor"></param>
    /// <returns></returns>
    private string ShowColorFont(string word, string startColor, string endColor, int Type)
    {
        // Both colours must be at least six hex digits without '#', read as red, green and blue
        // pairs; shorter strings make Substring throw.
        string rstart = startColor.Substring(0, 2);
        string gstart = startColor.Substring(2, 2);
        string bstart = startColor.Substring(4, 2);

        string rend = endColor.Substring(0, 2);
        string gend = endColor.Substring(2, 2);
        string bend = endColor.Substring(4, 2);

        // Each call returns one two-digit lower-case hex value per character of word, so the three
        // arrays line up by index k.
        string[] r = arrColorFont(word, rstart, rend);
        string[] g = arrColorFont(word, gstart, gend);
        string[] b = arrColorFont(word, bstart, bend);
        StringBuilder sb = new StringBuilder(); //创建一个StringBuilder对象

        for (int k = 0; k < word.Length; k++)
        {
            switch (Type)
            {
                // Type works as in ShowRainbow; only type 1 encodes the character.
                case 0: sb.Append("[ftc=#" + r[k] + g[k] + b[k] + "]" + word[k] + "[/ft]");
                    break;
                case 1: sb.Append("<font color='#" + r[k] + g[k] + b[k] + "'>" + HtmlText(word[k].ToString()) + "</font>");
                    break;
                case 2: sb.Append("[color=#" + r[k] + g[k] + b[k] + "]" + word[k] + "[/color]");
                    break;
                default: break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// 返回单个颜色分量逐字取值的字符数组
    /// </summary>
    /// <param name="word"></param>
    /// <param name="startColor"></param>
    /// <param name="endColor"></param>
    /// <returns></returns>
    private string[] arrColorFont(string word, string startColor, string endColor)
    {
        //字符串的长度
        int lenword = word.Length;

        //定义数组引用
        string[] arr1 = new string[lenword];

        //16进制被减数
        int s = Convert.ToInt16(startColor, 16);
        //16进制减数
        int e = Convert.ToInt16(endColor, 16);

        //16进制差运算
        int r = e - s;

        //判断差值是否小于0
        if (r < 0)
        {
            // r is the distance between the two channel values in either direction; zero goes to
            // the final else, which repeats the start value.
            r = -1 * r;
        }

        //当差值大于0的时候进行数组内容赋值运算
        if (r > 0)
        {
            int n = 0;//数组下标
            // More characters than steps: the channel moves by one every lenword / r characters.
            // Example: 10 characters from 00 to 04 give r 4 and big 2, so s rises at j 2, 4, 6 and
            // 8, giving 00 00 01 01 02 02 03 03 04 04.
            if (lenword > r) //字符串长度大于减去得到的颜色差值
            {
                n = 1;
                if (s > e) //第一二三位相减，读取最后的一个数值
                {
                    n = -1;//下标向反方向移动，倒序读取值
                    r = s - e;
                }
                //颜色差的变化与帖子字符数的占比
                int big = lenword / r;
                for (int j = 0; j < lenword; j++)
                {
                    //读取 红色取值
                    if ((j % big == 0) && j != 0)
                    {
                        // There can be more multiples of big than steps: 5 characters over a
                        // distance of 3 give big 1 and four candidate steps, so this check holds s
                        // at e after the third.
                        if (s != e)
                        {
                            s += n;
                        }
                    }
                    // Lower-case hex, padded to two digits by AddZero.
                    arr1[j] = AddZero(s.ToString("x"));//16进制取值
                }
            }
            else //颜色差取值的结果大于字符串取值的时候，使用一颜色差除以字符长度的结果进行字符数的取值运算
            {
                //颜色差除以字符数，得出控制输出的正负号
                n = Division(r, lenword - 1);
                if (s > e)//第一二三位相减，读取最后的一个数值
                    n = -n;
                //遍历所有的字符数
                for (int j = 0; j < lenword; j++)
                {
                    // The first character keeps the start value; because n is rounded up, s can
                    // pass e, so values are clamped to the 0 to FF range.
                    if (n > 0)//大于0正取数结果大于尾参数值就进入函数
                    {
                        if ((s <= e) && j != 0)
                        {
                            s += n;
                        }
                        if (s > 0xff) //防止取值溢出
                        {
                            s = 0xff;
                        }
                    }
                    else //小于0逆序取值正取数结果小于尾参数值就进入函数
                    {
                        if ((s >= e) && j != 0)
                        {
                            s += n;//逆序相加
                        }
                        if (s < 0)//防止取值负数溢出
                        {
                            s = 0;
                        }
                    }
                    // The last character always gets exactly e, which hides any overshoot or
                    // shortfall from rounding.
                    if (j == lenword - 1)//强制设置尾字符的颜色
                    {
                        s = e;
                    }
                    //16进制取值
                    arr1[j] = AddZero(s.ToString("x"));
                }
            }
        }
        else
        {
            //差值不大于0效果循环出未改变字符颜色的字符
            int n = 0;
            // Equal channel values: every character gets the start value.
            for (; n < lenword; n++)
                arr1[n] = AddZero(s.ToString("x"));
        }

        //返回 单个帖子字符标记颜色的数组
        return arr1;
    }

    /// <summary>
    /// 将文字按HTML文本输出
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    private static string HtmlText(string text)
    {
        // The encoded text then has single quotes replaced with &#39; so it can sit inside the
        // single-quoted color attribute of the font tag.
        return HttpUtility.HtmlEncode(text).Replace("'", "&#39;");
    }

    /// <summary>
    /// 不足两位时前面补0的方法
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private string AddZero(string num)
    {
        // Pads a one-digit hex string such as "a" to "0a" so each channel takes two digits; longer
        // strings are returned unchanged.
        if (num.Length == 1)
            return "0" + num;
        else
            return num;
    }

    /// <summary>
    /// 除的方法
    /// </summary>
    /// <param name="big"></param>
    /// <param name="small"></param>
    /// <returns></returns>
    public static int DivisionAll(int big, int small)
    {
        // Truncating integer division; a zero small throws DivideByZeroException, so ColorFont
        // needs a non-empty word.
        int zz = big / small;//获取控制速率
        return zz;
    }

    /// <summary>
    /// 除的方法
    /// </summary>
    /// <param name="big"></param>
    /// <param name="small"></param>
    /// <returns></returns>
    public static int Division(int big, int small)
    {
        // Rounds the quotient up when the remainder is positive: 10 and 3 give 4, and 255 and 3
        // give 85. A zero divisor is treated as 1.
        if (small == 0)
            small = 1;
        int zz = big / small;//获取控制速率
        if ((big % small) > 0)
            zz++;
        return zz;
    }


    /// <summary>
    /// ColorFont(“Calm”,”2ED0FF”,”0066FF”)
    /// 
    /// 这函数的使用非常简单：
    /// 只要把你想变颜色的字作为第1个参数，
    /// 起始颜色作为第2个参数，
    /// 结束颜色作为第3个参数传递给这个函数，它将返回经过修饰的HTML代码。
    /// </summary>
    /// <param name="word">要变色的文字</param>
    /// <param name="startColor">起始颜色</param>
    /// <param name="endColor">结束颜色</param>
    /// <returns></returns>
    private string ColorFont(string word, string startColor, string endColor)
    {
        // Each step is the difference of the start and end channel values divided by the length. For
        // example, 2E and 00 over 4 characters give 46 / 4 = 11 per character. The step is added
        // when start is below end and subtracted otherwise.
        StringBuilder sb = new StringBuilder();

        string rstart = startColor.Substring(0, 2);
        string gstart = startColor.Substring(2, 2);
        string bstart = startColor.Substring(4, 2);

        string rend = endColor.Substring(0, 2);
        string gend = endColor.Substring(2, 2);
        string bend = endColor.Substring(4, 2);

        int rstart_int = Convert.ToInt16(rstart, 16);
        int gstart_int = Convert.ToInt16(gstart, 16);
        int bstart_int = Convert.ToInt16(bstart, 16);

        int rdiff_int = Math.Abs(Convert.ToInt16(rend, 16) - rstart_int);
        int gdiff_int = Math.Abs(Convert.ToInt16(gend, 16) - gstart_int);
        int bdiff_int = Math.Abs(Convert.ToInt16(bend, 16) - bstart_int);

        int max_int = word.Length;

        int r_div = DivisionAll(rdiff_int, max_int);
        int g_div = DivisionAll(gdiff_int, max_int);
        int b_div = DivisionAll(bdiff_int, max_int);

        for (int i = 0; i < max_int; i++)
        {
            // The step is applied before each character is written, so the first character is
            // already one step from the start, and because DivisionAll truncates the last may stop
            // short of the end: 2E to 00 over 4 characters writes 23, 18, 0d, 02.
            if (Convert.ToInt16(rstart, 16) < Convert.ToInt16(rend, 16))
            {
                rstart_int += r_div;
            }
            else
            {
                rstart_int -= r_div;
            }
            if (Convert.ToInt16(gstart, 16) < Convert.ToInt16(gend, 16))
            {
                gstart_int += g_div;
            }
            else
            {
                gstart_int -= g_div;
            }
            if (Convert.ToInt16(bstart, 16) < Convert.ToInt16(bend, 16))
            {
                bstart_int += b_div;
            }
            else
            {
                bstart_int -= b_div;
            }

            // Convert.ToString with base 16 gives lower-case digits; ColorFont always emits the
            // HTML font form.
            string color = AddZero(Convert.ToString(rstart_int, 16))
                + AddZero(Convert.ToString(gstart_int, 16))
                + AddZero(Convert.ToString(bstart_int, 16));
            sb.Append("<font color='#" + color + "'>" + HtmlText(word[i].ToString()) + "</font>");
        }
        return sb.ToString();
    }

    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Uses only the first three colour boxes. The colour list and the split text are written
        // straight into the response, HTML-encoded, then each segment's coloured markup.
        string colorList = tbColor1.Text + "," + tbColor2.Text + "," + tbColor3.Text;

        Response.Write(HttpUtility.HtmlEncode(colorList));

        // '#' is stripped and empty boxes are dropped, so "#FF0000", "" and "#0000FF" leave two
        // colours and one segment.
        string[] colors = colorList.Replace("#", "").Split(',');
        //把颜色元素出现的空值去掉
        colors = SplitNull(colors).Split(',');
        //取得你颜色的个数
        int colornum = colors.Length - 1;
        //取得你输入的总字数
        int wordLength = word.Text.Length;
        // colornum is the number of segments, one fewer than the colours; with no colour, one
        // colour, or more segments than characters, only the message is written.
        if (colornum == 0 || colornum > wordLength)
        {
            Response.Write("颜色分割点设置过多，但字数过少！");
            return;
        }
        //算出占比
        int segmentLength = wordLength / colornum;

        //定义字符串构造
        StringBuilder sb = new StringBuilder();
        sb.Append(word.Text);
        for (int i = 1; i < colornum; i++)
        {
            sb.Insert(segmentLength * i, "Ψ");
        }

        Response.Write(HttpUtility.HtmlEncode(sb.ToString()));

        string[] segments = sb.ToString().Split('Ψ');
        for (int i = 0; i < colornum; i++)
        {
            //根据句子的分割参数传进函数取得他们的效果标记
            Response.Write(ColorFont(segments[i], colors[i], colors[i + 1]));
        }

    }

    #region 过滤颜色数字字符串数组中的空格

    /// <summary>
    /// 过滤空格
    /// </summary>
    /// <param name="arr"></param>
    /// <returns></returns>
    public static string SplitNull(string[] arr)
    {
        //临时变量
        string s = "";
        //遍历数组
        for (int i = 0; i < arr.Length; i++)
        {
            //当数组中的元素不为空的时候
            if (arr[i] != "" && arr[i] != null)
            {
                //取得字符串
                s = s + arr[i] + ",";
            }
        }
        //返回去掉最后一个“，”的效果
        return s.TrimEnd(',');
    }
    #endregion

    protected void Button2_Click(object sender, EventArgs e)
    {
        //单击开始时间
        DateTime dt1 = DateTime.Now;

        // Above 3000 characters only this message is set, with no markup and no timing line.
        if (word.Text.Length > 3000)
        {
            pre.Text = "<br>抱歉，字数不能超过3000字！";
        }
        else
        {
            // All seven boxes are read in order; empty ones are removed below, so the filled boxes
            // need not be consecutive.
            string colorList = tbColor1.Text + "," + tbColor2.Text + "," + tbColor3.Text + "," + tbColor4.Text + "," + tbColor5.Text + "," + tbColor6.Text + "," + tbColor7.Text;

            string[] colors = colorList.Replace("#", "").Split(',');
            //把颜色元素出现的空值去掉
            colors = SplitNull(colors).Split(',');

            pre.Text = "<br><b>效果预览</b><br>";

            // theStyle "0" selects the gradient split into segments; any other value selects the
            // repeating rainbow over the whole text.
            if (theStyle.SelectedValue == "0")
            {
                //取得你颜色的个数
                int colornum = colors.Length - 1;
                {
                    //取得你输入的总字数
                    int wordLength = this.word.Text.Length;

                    // Same rule as Button1_Click: at least two colours and no more segments than
                    // characters.
                    if (colornum > 0 && colornum <= wordLength)
                    {

                        //算出占比
                        int segmentLength = wordLength / colornum;

                        //定义字符串构造
                        StringBuilder sb = new StringBuilder();
                        //将句子赋值给构造对象
                        sb.Append(word.Text);
                        //替换掉系统自带的分割比例标识，否则会产生替换bug
                        sb = sb.Replace("Ψ", "\uE000");

                        for (int i = 1; i < colornum; i++)
                        {
                            // Each insert position counts the markers already inserted. For 10
                            // characters and 4 colours, segmentLength is 3 and inserts land at 3
                            // and 7, giving segments of 3, 3 and 4 characters.
                            sb.Insert(segmentLength * i + i - 1, "Ψ");
                        }
                        // Clears the text posted back in the code box before each segment's markup
                        // is appended.
                        code.Text = "";
                        string[] segments = sb.ToString().Split('Ψ');
                        for (int i = 0; i < colornum; i++)
                        {
                            //根据句子的分割参数传进函数取得他们的效果标记
                            string segment = segments[i].Replace("\uE000", "Ψ");
                            // The code box gets the format chosen in RadioButtonList1, while pre
                            // always gets the HTML form (type 1) for rendering; int.Parse throws
                            // on an empty or non-numeric selection.
                            this.code.Text += ShowColorFont(segment, colors[i], colors[i + 1], int.Parse(RadioButtonList1.SelectedValue));
                            pre.Text += ShowColorFont(segment, colors[i], colors[i + 1], 1);
                        }
                    }
                    else
                    {
                        pre.Text = "<br>颜色分割点设置过多，但字数过少！";
                    }
                }
            }
            else
            {
                // The rainbow uses every remaining colour over the whole text, so a single colour
                // is accepted here.
                code.Text = ShowRainbow(this.word.Text, colors, int.Parse(RadioButtonList1.SelectedValue));

                pre.Text += ShowRainbow(word.Text, colors, 1);
            }
            // The error case is detected by comparing pre.Text with the message set above, so the
            // two strings must stay identical.
            if (pre.Text != "<br>颜色分割点设置过多，但字数过少！")
            {
                if (showCopy)
                {
                    // Appended at the end of both outputs only when Page_Load set showCopy.
                    code.Text = code.Text + sT.ToString();
                    pre.Text = pre.Text + "<br>" + sU.ToString();
                }

                //单击结束时间
                DateTime dt2 = DateTime.Now;
                //时间段
                TimeSpan ts1 = dt2 - dt1;
                // The time covers everything from the start of the click handler, including
                // building both outputs.
                pre.Text += "<br><br>此次转换" + word.Text.Length + "个字，共耗时" + ts1.TotalMilliseconds.ToString("n2") + "毫秒";
            }
        }
    }
}
