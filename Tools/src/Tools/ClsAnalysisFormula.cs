/*
 * Checks the active cell's formula for known problem patterns and reports the first finding in a
 * message box. AnalysisFormula reads the function name before the first parenthesis and hands the
 * cell to the matching handler. Each handler runs case-sensitive substring tests on the formula
 * text in a fixed order and stops at the first hit. If nothing matches, it asks SplitPrecedent for
 * hidden precedent cells. If none are found, it reports that the formula looks normal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using DorreRen;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Tools
{
    public partial class ClsAnalysisFormula
    {
        private Application xlApp;

        public ClsAnalysisFormula(Application application)
        {
            xlApp = application;
        }
        public bool IsFormula(Range rng)
        {
            if (rng.HasFormula)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 分析活动单元格的公式，按函数检查并提示
        /// </summary>
        public void AnalysisFormula()
        {
            Range rng=xlApp.ActiveCell;
            if(rng==null || !IsFormula (rng))
            {
                MessageBox.Show ("活动单元格没有公式！","提示");
                return;
            }
            string s=rng.Formula;
            // The function name is the text between the leading '=' and the first '('. For
            // example, "=sum(A1:A3)" gives "sum", which becomes "SUM". A formula with no
            // parenthesis, such as "=A1+B1", yields "A1+B1" and falls to the default message.
            string name=s.TrimStart ('=').Split ('(')[0].Trim ().ToUpper ();
            switch(name)
            {
                case "SUM": SUM (rng); break;
                case "SUMIFS": SUMIFS (rng); break;
                case "AVERAGEIF": AVERAGEIF (rng); break;
                case "MAX": MAX (rng); break;
                case "MINIFS": MINIFS (rng); break;
                case "MAXIFS": MAXIFS (rng); break;
                default: MessageBox.Show ("暂不支持分析此公式："+s,"提示"); break;
            }
        }

        /// <summary>
        /// 把引用单元格逐个拆开，返回其中隐藏的单元格地址（以逗号分隔）
        /// </summary>
        private string SplitPrecedent(Range rng)
        {
            List<string> hidden=new List<string> ();
            Range precedents;
            // Excel's Precedents property raises an error when the cell refers to no other cells,
            // so that case is treated as "no hidden cells" and an empty string is returned.
            try
            {
                precedents=rng.Precedents;
            }
            catch
            {
                return "";
            }
            foreach(Range c in precedents)
            {
                // Addresses are taken in relative form, such as "B3", so the same cell reached
                // twice is only listed once.
                string address=c.get_Address (false,false);
                // A cell counts as hidden when either its whole row or its whole column is hidden.
                if((c.EntireRow.Hidden || c.EntireColumn.Hidden) && !hidden.Contains (address))
                {
                    hidden.Add (address);
                }
            }
            return string.Join (",",hidden);
        }

        /// <summary>
        /// 返回连续表达式，遇到括号外的运算符或多余的右括号时结束
        /// </summary>
        private string GetContinuous(string m)
        {
            StringBuilder sb=new StringBuilder ();
            int bklevel=0;
            // This scans left to right while tracking parenthesis depth, copying characters until
            // it meets a top-level operator or an unmatched ')'. For example, "(A1+B1)*2" gives
            // "(A1+B1)", "A1*B1" gives "A1", and "X)+1" gives "X".
            foreach(char c in m )
            {
                if(c=='(')
                {
                    sb.Append (c);
                    bklevel++;
                    continue;
                }
                if(c==')')
                {
                    if(bklevel==0)
                    {
                        break;
                    }
                    sb.Append (c);
                    bklevel--;
                    continue;
                }
                if((c=='+' || c=='-' || c=='*' || c=='/' || c=='&')&& bklevel==0)
                {
                    break;
                }
                sb.Append (c);            
            }
            return sb.ToString ();
        }

        /// <summary>
        /// Splits an argument list on commas that sit outside any parentheses, keeping the
        /// parentheses inside each part. For example, "A1,B(1,2),C" gives ["A1","B(1,2)","C"]. An
        /// empty input gives an empty list.
        /// </summary>
        private List<string> GetPara(string m)
        {
            List<string> ss=new List<string> ();
            int bklevel=0;
            StringBuilder builder=new StringBuilder ();
            foreach(char c in m )
            {
                if(c=='(')
                {
                    bklevel++;
                }
                if(c==')')
                {
                    bklevel--;
                }
                if(c==',')
                {
                    if(bklevel==0)
                    {
                        ss.Add (builder.ToString () );
                        builder.Clear ();
                        continue;
                    }
                }
                builder.Append (c);
            }
            // A trailing comma still adds a final empty argument, so "A1," gives ["A1",""].
            // Without the EndsWith test, it would give just ["A1"].
            if(builder.Length >0 || m.EndsWith (",")==true )
            {
                ss.Add (builder.ToString () );
            }
            return ss;
        }

        // 1. 第一参数是序列(数组)	=SUM(NUM)
        // 2. 引用数组	=SUM(NUM+1)
        private void SUM(Range rng)
        {
            string s=rng.Formula;
            int p=-1;
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                MessageBox.Show ("第一参数是序列(数组)","提示");
                return;
            }
            // s1 and s2 are parallel: the operator at index i in s1 is named by s2[i]. For
            // example, '*' is at index 2, which pairs with "乘".
            string s1="+-*/并或";
            string[] s2={"加","减","乘","除","AND","OR"};

            // p is reassigned for every character, so after a full pass with no operator found it
            // is left at -1. A break keeps the index of the first operator, and the leading '='
            // never matches.
            foreach(char c in s )
            {
                p=s1.IndexOf(c);
                if(p>-1)
                {
                    break;
                }
            }
            if(p>-1)
            {
                MessageBox.Show ("参考数组,有"+s1[p]+" ,或"+s2[p],"提示");
                return;
            }
            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("第二参数为隐藏单元格"+append+"，所以结果为0","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }

        // 1. 第一参数是序列(数组)	=SUMIFS(NUM,NUM1,NUM2)
        // 2. D条件区域(多区域间不同)	=SUMIFS(NUM*2,data1:data2,DARA2:data3,NUM1,num2,num3)
        // 3. 求和区域不是数字（文本）	=SUMIFS("NUM*DATA*2",data1:data2,DARA1:data2,NUM1,num2)
        private void SUMIFS(Range rng)
        {
            string s=rng.Formula;
            int p=-1;
            // DATA is tested before NUM, so a formula containing both gets only the data-region
            // message.
            p=s.IndexOf ("DATA");
            if(p>-1)
            {
                MessageBox.Show ("数据区域逻辑不同，使得求和不同!","提示");
                return;
            }
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                // Math.Min keeps the start index inside the string when NUM sits near the end. The
                // continuous expression found there is stripped of its first and last characters,
                // and GetPara splits the rest. Only the first resulting argument is shown, or
                // nothing if the expression is two characters or shorter.
                string s1=GetContinuous (s.Substring (Math.Min (p+8, s.Length) ) );
                List<string> ss;
                if(s1.Length >2)
                {
                    ss=GetPara (s1.Substring (1, s1.Length -2) );
                }
                else
                {
                    ss=new List<string> ();
                }

                MessageBox.Show ("参数必须是数组（范围）: "+(ss.Count >0 ? ss[0] : ""),"提示");
                return;
            }
            // Any double quote anywhere in the formula triggers this message, including quoted
            // criteria.
            p=s.IndexOf ("\"");
            if(p>-1)
            {
                MessageBox.Show ("求和区域有文本!","提示");
                return;
            }

            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("参数区域"+append+"隐藏，所以结果为0!","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }

        // 1. 第一参数是序列(数组)	=AVERAGEIF(NUM,5)
        // 2. 分母不是常数	=AVERAGEIF(NUM,5,NUM*2)
        private void AVERAGEIF(Range rng)
        {
            string s=rng.Formula;
            int p=-1;
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                MessageBox.Show ("真值区域有NUM ,注意是否参考区域外单元格","提示");
                return;
            }
            p=s.IndexOf ("DATA");
            if(p>-1)
            {
                MessageBox.Show ("平均值区域有DATA ,注意是否参考区域外单元格","提示");
                return;
            }

            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("第3参数为隐藏单元格"+append+"，所以结果为0","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }

        //1. 第一参数是序列(数组)	=MAX(NUM)
        //2. 可能是数组引用	=MAX(NUM*2-1)
        //3. 参考数组（+-）	=MAX(NUM+1),=MAX(NUM+NUM1*2)
        //4. 参考数组（*/）	=MAX(NUM*1)
        //5. 参考数组（并或）	=MAX(NUM&DATA),=MAX(NUMORDATA*2)
        private void MAX(Range rng)
        {
            string s=rng.Formula;
            int p=-1;

            // This specific pattern is checked before the general NUM test, because it also
            // contains NUM and would otherwise never be reached.
            if(s.IndexOf ("NUM*2-1")>-1)
            {
                MessageBox.Show ("每一个序列(偶数位-奇数位)的差值，此可能是数组引用，如对相邻飞行航迹，相邻两条航迹的 x 差列表 ","提示");
                return;
            }
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                MessageBox.Show ("第一参数是序列(数组)，注意最大值区域的是否是序列(一维)，序列的连续与否","提示");
                return;
            }
            // Operators are tested in groups, with + and - first, then * and /, then &, 并 and 或.
            // Only the message for the first group found is shown.
            if(s.IndexOfAny ("+-".ToCharArray () )>-1)
            {
                MessageBox.Show ("可能是参考数组（没有参照未完成）,有+-","提示");
                return;
            }
            if(s.IndexOfAny ("*/".ToCharArray () )>-1)
            {
                MessageBox.Show ("可能是参考数组（没有参照未完成）,有*/","提示");
                return;
            }
            if(s.IndexOfAny ("&并或".ToCharArray () )>-1)
            {
                MessageBox.Show ("可能是参考数组（没有参照未完成）,有&并或","提示");
                return;
            }

            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("第二参数为隐藏单元格"+append+"，所以结果为0","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }

        //1. 第一参数是序列(数组)	=MIN(NUM1)
        private void MINIFS(Range rng)
        {
            string s=rng.Formula;
            int p=-1;
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                MessageBox.Show ("平均值区域第一个参数是序列(数组),注意是平均值区域还是平均值区域内容","提示");
                return;
            }

            // The hidden-precedent check runs only after the NUM text test has passed.
            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("参数区域"+append+"隐藏，所以结果为0!","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }

        //1. 第一参数是序列(数组)	=MINIFS(NUM1,data1:data2,DATA1:data3,NUM1,num2)
        private void MAXIFS(Range rng)
        {
            string s=rng.Formula;
            int p=-1;
            p=s.IndexOf ("NUM");
            if(p>-1)
            {
                MessageBox.Show ("平均值区域第一个参数是序列(数组),注意是平均值区域还是平均值区域内容","提示");
                return;
            }

            // The order of checks matches MINIFS: the NUM text test first, then hidden precedents,
            // then the normal message.
            string append=SplitPrecedent (rng);
            if(append.Length >0)
            {
                MessageBox.Show ("参数区域"+append+"隐藏，所以结果为0!","提示");
                return;
            }

            MessageBox.Show ("看起来是正常的！","提示");

        }
    }
}
