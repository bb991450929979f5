/*
 * Pairs a category label with an integer; LabelValue joins them, so category "Open" with value 3
 * gives "Open: 3".
 */
namespace DashboardClient.UserObjects
{
    public class ChartData
    {
        public ChartData(string category, int value)
        {
            this.Category = category;
            this.Value = value;
        }

        public string Category { get; set; }
        public int Value { get; set; }

        public string LabelValue
        {
            get { return Category + ": " + Value; }
        }
    }
}
