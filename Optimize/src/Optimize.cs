using System;
using Microsoft.Office.Interop.Excel;

namespace Optimize
{
	/// <summary>
	/// 从各区域的单元格中提取数据，每项一行
	/// </summary>
	public delegate System.Collections.Generic.List<string> DelegateGetDataInCells(System.Collections.Generic.List<Range> ranges);

	/// <summary>
	/// 从源区域按起止字符串提取数据到目标区域
	/// </summary>
	public delegate void DelegateGetDataInCellsEx(Range rngSrc, Range rngAim, string strStart, string strEnd);

	/// <summary>
	/// 定义斜线单元格为两项表头还是三项表头
	/// </summary>
	public enum EnumSlashHeaderType
	{
		/// <summary>
		/// 两项斜线表头
		/// </summary>
		Two = 0,
		/// <summary>
		/// 三项斜线表头
		/// </summary>
		Three = 1
	}

	/// <summary>
	/// 定义删除文本中字符的方式
	/// </summary>
	public enum EnumTextDelType
	{
		/// <summary>
		/// 按照指定的字符串删除字符
		/// </summary>
		ByText = 0,
		/// <summary>
		/// 删除前面的指定个数的字符
		/// </summary>
		Front = 1,
		/// <summary>
		/// 删除后面的指定个数的字符
		/// </summary>
		Last = 2,
		/// <summary>
		/// 删除指定位置开始的指定个数的字符
		/// </summary>
		Position = 3
	}

	/// <summary>
	/// 定义在文本前面添加字符还是在文本后面添加字符，也可以指定位置添加字符
	/// </summary>
	public enum EnumTextAddType
	{
		/// <summary>
		/// 在文本的前面添加字符
		/// </summary>
		Front = 0,
		/// <summary>
		/// 在文本的后面添加字符
		/// </summary>
		Last = 1,
		/// <summary>
		/// 在文本的指定位置添加字符
		/// </summary>
		Position = 2
	}

	/// <summary>
	/// 定义相间变色模式为按行变色还是按列变色
	/// </summary>
	public enum EnumTurnColorType
	{
		/// <summary>
		/// 按行变色
		/// </summary>
		ByRow = 0,
		/// <summary>
		/// 按列变色
		/// </summary>
		ByColumn = 1
	}
}
