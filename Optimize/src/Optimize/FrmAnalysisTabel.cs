/*
 * Runs an analysis of the active worksheet in which six checks each count one kind of problem.
 * Each count goes to Found, which writes a detail label and deducts points when the count is
 * nonzero, and its result goes to ShowPanelIf. The start button is disabled before the checks run,
 * and the rating is shown after all of them. A separate handler deletes every shape on the sheet.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Optimize;

public partial class FrmAnalysisTabel
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void StartAnalysisClick(object sender, EventArgs e)
	{
		startButton.Enabled = false;
		ClsOptimize optimize = new ClsOptimize(excelApplication);
		Microsoft.Office.Interop.Excel.Worksheet sheet = excelApplication.ActiveSheet;
		ShowPanelIf(resultPanel1, () => Found(detailsLabel1, optimize.GetEmptyLines(true).Count, "个空行", 15));
		ShowPanelIf(resultPanel2, () => Found(detailsLabel2, optimize.GetEmptyLines(false).Count, "个空列", 15));
		ShowPanelIf(resultPanel3, () => Found(detailsLabel3, optimize.GetSpecialCharCells().Count, "个单元格含有特殊字符", 20));
		ShowPanelIf(resultPanel4, () => Found(detailsLabel4, optimize.GetExtraSpaceCells().Count, "个单元格含有连续空格", 10));
		// Extra-style ranges are totalled by their cell counts, not by the number of ranges.
		ShowPanelIf(resultPanel5, () => Found(detailsLabel5, optimize.GetExtraStyleRanges().Sum(rng => rng.Count), "个单元格有多余的格式", 20));
		ShowPanelIf(resultPanel6, () => Found(detailsLabel6, new ClsAllShapes().GetCount(sheet), "个对象（图形、图片、控件等）", 10));
		// The rating is read after all six deductions, so it reflects the final score.
		completeLabel.Text = GetRating();
		completeLabel.Visible = true;
	}

	// 有发现时写出发现了什么并扣分
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool Found(Label label, int count, string what, int points)
	{
		// A zero count leaves the label untouched and deducts nothing.
		if (count == 0)
		{
			return false;
		}
		label.Text = "发现 " + count + " " + what;
		DeductScore(points);
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DeleteShapesClick(object sender, EventArgs e)
	{
		new ClsAllShapes().DeleteShapes(excelApplication.ActiveSheet);
		detailsLabel6.Text = "对象已全部删除";
	}
}
