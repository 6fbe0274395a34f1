/*
 * Pairs display text with any object value; ToString yields Text, so the item shows as its text.
 */
namespace Alpha.Repostock.Desktop
{
    public class ComboboxItem
    {
        public string? Text { get; set; }
        public Object? Value { get; set; }
        public override string ToString()
        {
            return Text;
        }
    }
}
