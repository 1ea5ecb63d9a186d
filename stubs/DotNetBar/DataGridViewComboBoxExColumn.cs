// Stand-in for the DataGridViewComboBoxExColumn of the DevComponents DotNetBar control library,
// which no package registry serves: a combo box column whose cells also take text typed in that
// is not one of its Items, so the form's own handler (dataGridView1_CellEndEdit) checks it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewComboBoxExColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboBoxExColumn()
        {
            CellTemplate = new DataGridViewComboBoxExCell();
        }
    }

    public class DataGridViewComboBoxExCell : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox comboBox = (ComboBox)DataGridView.EditingControl;
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            comboBox.Text = Convert.ToString(initialFormattedValue);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return Convert.ToString(value);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return Convert.ToString(formattedValue);
        }
    }
}
