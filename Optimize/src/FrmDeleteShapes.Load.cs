/*
 * Form logic that counts and deletes shapes on the active worksheet in three check-box sets: basic
 * shapes and other objects, form controls, and ActiveX controls. Each set is built fresh as a map
 * from a check box to a ClsShapeType that can count and delete its kind. LoadFirst, LoadSecond and
 * LoadThird add counts to the box captions and then set a done flag. Delete either removes every
 * shape through ClsAllShapes or removes only the checked kinds, and then closes the form.
 */
namespace Optimize
{
 using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Runtime.CompilerServices;
 using System.Windows.Forms;

 public partial class FrmDeleteShapes
 {
  // 基本形状和其他对象：每个复选框删除其文字所说的形状
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Dictionary<CheckBox, ClsShapeType> FirstTypes()
  {
    // The box numbers do not follow the shape order, so the pairing here, not the number, decides
    // what each box counts and deletes.
    return new Dictionary<CheckBox, ClsShapeType>
    {
      { this.checkBox2, new ClsShapeLine() }, { this.checkBox1, new ClsShapeAuto() }, { this.checkBox3, new ClsShapeGroup() },
      { this.checkBox4, new ClsShapePicture() }, { this.checkBox5, new ClsShapeChart() }, { this.checkBox6, new ClsShapeSmartArt() },
      { this.checkBox7, new ClsShapeOleObject() }, { this.checkBox8, new ClsShapeTextbox() }
    };
  }

  // 表单控件
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Dictionary<CheckBox, ClsShapeType> SecondTypes()
  {
    return new Dictionary<CheckBox, ClsShapeType>
    {
      { this.checkBox17, new ClsShapeFormButton() }, { this.checkBox11, new ClsShapeFormDropdown() }, { this.checkBox14, new ClsShapeFormCheckbox() },
      { this.checkBox12, new ClsShapeFormSpinner() }, { this.checkBox16, new ClsShapeFormGroup() }, { this.checkBox10, new ClsShapeFormListbox() },
      { this.checkBox13, new ClsShapeFormLabel() }, { this.checkBox9, new ClsShapeFormSrollbar() }, { this.checkBox15, new ClsShapeFormOption() }
    };
  }

  // ActiveX 控件
  [MethodImpl(MethodImplOptions.NoInlining)]
  private Dictionary<CheckBox, ClsShapeType> ThirdTypes()
  {
    return new Dictionary<CheckBox, ClsShapeType>
    {
      { this.checkBox22, new ClsShapeActiveXButton() }, { this.checkBox25, new ClsShapeActiveXCombo() }, { this.checkBox28, new ClsShapeActiveXCheckbox() },
      { this.checkBox27, new ClsShapeActiveXTextbox() }, { this.checkBox24, new ClsShapeActiveXSpinner() }, { this.checkBox23, new ClsShapeActiveXListbox() },
      { this.checkBox29, new ClsShapeActiveXLabel() }, { this.checkBox21, new ClsShapeActiveXScrollbar() }, { this.checkBox26, new ClsShapeActiveXOption() },
      { this.checkBox20, new ClsShapeActiveXImage() }, { this.checkBox18, new ClsShapeActiveXToggle() }, { this.checkBox19, new ClsShapeActiveXControl() }
    };
  }

  // 统计当前工作表中每种形状的数量，写在复选框的文字后面
  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LoadCounts(Dictionary<CheckBox, ClsShapeType> types)
  {
    Microsoft.Office.Interop.Excel.Worksheet sheet = this.excelApp.ActiveSheet;
    foreach (KeyValuePair<CheckBox, ClsShapeType> type in types)
    {
      CheckBox box = type.Key;
      int count = type.Value.GetCount(sheet);
      // Invoke runs the caption change on the thread that owns the form, so LoadCounts can run on
      // a worker thread; box and count are new locals on each pass, so each delegate adds its own
      // number, e.g. "Line" becomes "Line(3)", and a second call adds a second count.
      this.Invoke(new MethodInvoker(delegate
      {
        box.Text += "(" + count + ")";
      }));
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LoadFirst()
  {
    this.LoadCounts(this.FirstTypes());
    // The flag is set only after every caption in this set has been updated.
    this.firstLoadDone = true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LoadSecond()
  {
    this.LoadCounts(this.SecondTypes());
    this.secondLoadDone = true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void LoadThird()
  {
    this.LoadCounts(this.ThirdTypes());
    this.thirdLoadDone = true;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void btnDelete_Click(object sender, EventArgs e)
  {
    Microsoft.Office.Interop.Excel.Worksheet sheet = this.excelApp.ActiveSheet;
    if (this.chkAll.Checked)
    {
      new ClsAllShapes().DeleteShapes(sheet);
    }
    else
    {
      // The three maps are rebuilt and walked in order, first, second and then third set, and only
      // checked boxes delete; the chkAll branch above ignores the individual boxes.
      foreach (KeyValuePair<CheckBox, ClsShapeType> type in this.FirstTypes().Concat(this.SecondTypes()).Concat(this.ThirdTypes()))
      {
        if (type.Key.Checked)
        {
          type.Value.DeleteShapes(sheet);
        }
      }
    }
    this.Close();
  }
 }
}
