/*
 * Sorts the shapes of a worksheet into kinds so they can be counted or deleted by kind. The
 * abstract base supplies DeleteShapes and GetCount, which walk the sheet's Shapes collection and
 * apply the IsSelfType test that each subclass overrides. GetCount also stores its result in
 * Count. Subclasses test shape.Type, the autoshape subtype, the form control type or the ActiveX
 * progID. The general kinds overlap with their narrower ones, so one shape can match several
 * classes.
 */
using System;
using System.Linq;

using Excel = Microsoft.Office.Interop.Excel;

namespace Optimize
{
    public abstract class ClsShapeType
    {
        /// <summary>
        /// Holds the last GetCount result. DeleteShapes does not update it, so after a delete it
        /// stays stale until GetCount runs again.
        /// </summary>
        private int count = 0;
        public int Count 
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// This is the one test every kind defines; DeleteShapes and GetCount call it once per
        /// shape.
        /// </summary>
        public abstract bool IsSelfType(Excel.Shape shape);

        public void DeleteShapes(Excel.Worksheet sht)
        {
            try
            {
                // ToList takes a snapshot first, so deleting does not change the live Shapes
                // collection while it is being iterated.
                foreach (Excel.Shape shape in sht.Shapes.Cast<Excel.Shape>().ToList())
                {
                    if (this.IsSelfType(shape))
                    {
                        shape.Delete();
                    }
                }
            }
            catch (Exception e)
            {
                // Any error ends the loop; shapes already deleted stay deleted, and the error is
                // shown to the user rather than passed to the caller.
                System.Windows.Forms.MessageBox.Show(e.Message, "错误提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        //获取当前工作表中符合此类型的形状数量
        public int GetCount(Excel.Worksheet sht)
        {
            // This local shadows the Count property; the property is assigned from it after the
            // loop.
            int Count = 0;
            foreach (Excel.Shape shape in sht.Shapes)
            {
                if (this.IsSelfType(shape))
                {
                    Count++;
                }
            }
            this.Count = Count;
            return Count;
        }
    }


    //所有形状（但不包含批注）
    public class ClsAllShapes : ClsShapeType
    {
        /// <summary>
        /// Matches everything except cell comments, so charts, pictures and controls all match.
        /// </summary>
        public override bool IsSelfType(Excel.Shape shape)
        {
            //除批注之外的所有形状
            return shape.Type != Microsoft.Office.Core.MsoShapeType.msoComment;
        }
    }

    //基本形状之线条
    public class ClsShapeLine : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Lines are recognised by a mixed autoshape subtype on an autoshape or line.
            // ClsShapeAuto takes autoshapes with any other subtype, so each msoAutoShape falls in
            // exactly one of the two classes.
            Microsoft.Office.Core.MsoShapeType type = shape.Type;
            Microsoft.Office.Core.MsoAutoShapeType subtype = shape.AutoShapeType;
            //线型的自选图形
            if (subtype == Microsoft.Office.Core.MsoAutoShapeType.msoShapeMixed
                && (type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || type == Microsoft.Office.Core.MsoShapeType.msoLine))
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之自选图形
    public class ClsShapeAuto : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            Microsoft.Office.Core.MsoShapeType type = shape.Type;
            Microsoft.Office.Core.MsoAutoShapeType subtype = shape.AutoShapeType;
            // Callouts and freeforms match whatever their subtype.
            if ((type == Microsoft.Office.Core.MsoShapeType.msoAutoShape && subtype != Microsoft.Office.Core.MsoAutoShapeType.msoShapeMixed)//自选图形
                || type == Microsoft.Office.Core.MsoShapeType.msoCallout//标注
                || type == Microsoft.Office.Core.MsoShapeType.msoFreeform)//自由曲线
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之图片
    public class ClsShapePicture : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Only msoPicture matches; a linked picture has a different Type value and does not.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)//图片
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之组合
    public class ClsShapeGroup : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // A group matches as one shape; deleting it through DeleteShapes removes its members
            // with it.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)//组合
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之图表
    public class ClsShapeChart : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Matches embedded charts, which are shapes on the worksheet.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoChart)//图表
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之SmartArt		
    public class ClsShapeSmartArt : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // SmartArt graphics are matched by their Type alone.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoSmartArt)//SmartArt
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之OLE对象
    public class ClsShapeOleObject : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Embedded OLE objects only; ActiveX controls have their own Type and are matched by
            // ClsShapeActiveXControl.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoEmbeddedOLEObject)//OLE 对象
            {
                return true;
            }
            return false;
        }
    }

    //基本形状之文本框
    public class ClsShapeTextbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Only msoTextBox shapes match; an ActiveX text box is matched by
            // ClsShapeActiveXTextbox instead.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)//文本框
            {
                return true;
            }
            return false;
        }
    }

    //表单控件
    public class ClsShapeFormControl : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Matches every form control, so any shape matched by one of the form-control classes
            // below also matches this one.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl)//表单控件
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之按钮
    public class ClsShapeFormButton : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // The && reads FormControlType only for form controls. The other form-control classes
            // use the same guard with a different XlFormControl value.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlButtonControl)//按钮（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之组合下拉框
    public class ClsShapeFormDropdown : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Drop-downs and list boxes are separate XlFormControl values, so each matches only
            // its own class.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlDropDown)//组合下拉框（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之复选框
    public class ClsShapeFormCheckbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlCheckBox)//复选框（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之数值调节钮
    public class ClsShapeFormSpinner : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // A spinner and a scroll bar are distinct control types here, so neither class counts
            // the other.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlSpinner)//数值调节钮（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之列表框
    public class ClsShapeFormListbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlListBox)//列表框（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之单选按钮
    public class ClsShapeFormOption : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Option buttons only; the group boxes that hold them are separate shapes, matched by
            // ClsShapeFormGroup.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlOptionButton)//单选按钮（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之分组框
    public class ClsShapeFormGroup : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlGroupBox)//分组框（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之标签
    public class ClsShapeFormLabel : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlLabel)//标签（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //表单控件之滚动条
    public class ClsShapeFormSrollbar : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoFormControl
                && shape.FormControlType == Excel.XlFormControl.xlScrollBar)//滚动条（窗体控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件
    public class ClsShapeActiveXControl : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Matches every ActiveX control, so it overlaps each of the ActiveX classes below.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject)//ActiveX 控件
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之命令按钮
    public class ClsShapeActiveXButton : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // OLEFormat is read only after the Type check succeeds. progID is compared with
            // ordinal, case-sensitive ==, so only this exact string matches.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.CommandButton.1")//命令按钮（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之文本下拉框
    public class ClsShapeActiveXCombo : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.ComboBox.1")//文本下拉框（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之选择框
    public class ClsShapeActiveXCheckbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.CheckBox.1")//选择框（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之文本框
    public class ClsShapeActiveXTextbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // The same Type guard and exact progID comparison as the command button, with the text
            // box's progID.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.TextBox.1")//文本框（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之数值调节钮
    public class ClsShapeActiveXSpinner : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.SpinButton.1")//数值调节钮（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之列表框
    public class ClsShapeActiveXListbox : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // The list box and the combo box have different progIDs, so each is counted by one
            // class only.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.ListBox.1")//列表框（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之标签
    public class ClsShapeActiveXLabel : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.Label.1")//标签（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之滚动条
    public class ClsShapeActiveXScrollbar : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.ScrollBar.1")//滚动条（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之选项按钮
    public class ClsShapeActiveXOption : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Option buttons and check boxes differ by progID, so each such control matches only
            // one of the progID classes.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.OptionButton.1")//选项按钮（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之图像
    public class ClsShapeActiveXImage : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // This is an ActiveX image control, which is different from a picture shape;
            // ClsShapePicture matches pictures by Type.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.Image.1")//图像（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }

    //ActiveX 控件之切换按钮
    public class ClsShapeActiveXToggle : ClsShapeType
    {
        public override bool IsSelfType(Excel.Shape shape)
        {
            // Toggle buttons have their own progID and are not matched by ClsShapeActiveXButton.
            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject
                && shape.OLEFormat.progID == "Forms.ToggleButton.1")//切换按钮（ActiveX 控件）
            {
                return true;
            }
            return false;
        }
    }
}
