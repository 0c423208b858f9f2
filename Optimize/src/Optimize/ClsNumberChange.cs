/*
 * Converts the cells of a given range between numbers and several text forms by routing every
 * public method through ConvertRange with a dialog title and a success message. The methods differ
 * only in those two strings, and the Excel instance is set once by the constructor.
 */
using System;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public partial class ClsNumberChange
    {
        private Excel.Application Application;

        public ClsNumberChange(Excel.Application application)
        {
            this.Application = application;
        }

        /// <summary>
        /// 将数字转换为文本
        /// </summary>
        public void NumberToText(Excel.Range rng)
        {
            // ConvertRange receives no argument besides the range and these two strings, so the
            // strings are all that tell these calls apart.
            ConvertRange(rng, "将数字转换为文本", "已成功将所选数字转换为文本!");
        }

        /// <summary>
        /// 将文本转换为数字
        /// </summary>
        public void TextToNumber(Excel.Range rng)
        {
            ConvertRange(rng, "将文本转换为数字", "已成功将所选文本转换为数字!");
        }

        /// <summary>
        /// 将数字转换为大写
        /// </summary>
        public void NumberToUpChar(Excel.Range rng)
        {
            ConvertRange(rng, "将数字转换为大写", "已成功将所选数字转换为大写!");
        }

        /// <summary>
        /// 将数字转换为人民币大写
        /// </summary>
        public void NumberToChineseMoney(Excel.Range rng)
        {
            // The title text is distinct for each method and must stay distinct, since it is one
            // of the two strings these calls pass.
            ConvertRange(rng, "将数字转换为人民币大写", "已成功将所选数字转换为人民币大写!");
        }

        /// <summary>
        /// 将数字转换为小写
        /// </summary>
        public void NumberToLowChar(Excel.Range rng)
        {
            ConvertRange(rng, "将数字转换为小写", "已成功将所选数字转换为小写!");
        }

        /// <summary>
        /// 将数字转换为英文
        /// </summary>
        public void NumberToEnglish(Excel.Range rng)
        {
            ConvertRange(rng, "将数字转换为英文", "已成功将所选数字转换为英文!");
        }

        /// <summary>
        /// 将数字转换为序数
        /// </summary>
        public void NumberToSort(Excel.Range rng)
        {
            // The pattern is the same: the range is passed on unchanged with this method's own
            // pair of strings.
            ConvertRange(rng, "将数字转换为序数", "成功将数字转换为序数!");
        }
    }
}
