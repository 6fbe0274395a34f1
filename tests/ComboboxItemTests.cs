/*
 * Checks that a ComboBox shows a ComboboxItem by its Text, and that an item built without Text
 * shows as an empty string once it is selected.
 */
using Xunit;

namespace Alpha.Repostock.Desktop.Tests
{
    public class ComboboxItemTests
    {
        [Fact]
        public void ComboBoxShowsTheItemText()
        {
            using var comboBox = new ComboBox();
            var aduana = new ComboboxItem { Text = "001 - Buenos Aires", Value = 1 };
            var sinTexto = new ComboboxItem { Value = 2 };
            comboBox.Items.AddRange(new object[] { aduana, sinTexto });

            Assert.Equal("001 - Buenos Aires", comboBox.GetItemText(aduana));
            comboBox.SelectedItem = sinTexto;
            Assert.Equal("", comboBox.Text);
        }
    }
}
