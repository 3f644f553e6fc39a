namespace LedshowYQ.CommView
{
    /// <summary>
    /// Size of one storage disk of a controller, as the disk query reports it.
    /// </summary>
    public class ChartModel
    {
        public string Name { get; set; }

        public long TotalSize { get; set; }

        public long FreeSize { get; set; }

        public long UseSize { get; set; }
    }
}
