using Eldevo_Page_Counter;

internal sealed partial class ReportExporter
{
    private sealed partial class FilterCache
    {
        /// <summary>
        /// The summary and section reports count only pages that were read; the error count takes
        /// the rest.
        /// </summary>
        internal bool MatchesSummary(CounterDataSet.PCDataRow row)
        {
            return !row.isBadImage;
        }

        internal bool MatchesDetail(CounterDataSet.PCDataRow row)
        {
            return !row.isBadImage;
        }

        internal bool MatchesCount(CounterDataSet.PCDataRow row)
        {
            return row.isBadImage;
        }
    }
}
