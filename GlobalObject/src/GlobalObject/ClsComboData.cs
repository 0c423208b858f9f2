/*
 * Pairs a typed value with display text so that an array of these can be bound to a WinForms
 * ComboBox, which then shows Text for each item and returns Value as the selected value.
 */
namespace DorreRen
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ClsComboData<T>
    {
        private T _value;
        private string _text;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClsComboData(T value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BindingData(ComboBox cbo, ClsComboData<T>[] Data)
        {
            // ValueMember and DisplayMember are looked up by property name at run time, so
            // renaming the Value or Text properties breaks the binding without a compile error.
            cbo.DataSource = Data;
            cbo.ValueMember = "Value";
            cbo.DisplayMember = "Text";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Gives the display text wherever the item is turned into a string without
            // DisplayMember; a null Text yields null.
            return this.Text;
        }

        // Properties
        public T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._value = value;
            }
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text = value;
            }
        }
    }
}
