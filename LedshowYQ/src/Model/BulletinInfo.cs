namespace LedshowYQ.Model
{
    /// <summary>
    /// One row of the bulletin lists (bound by property name to their grid columns).
    /// </summary>
    public class BulletinInfo
    {
        public bool Checked { get; set; }

        public string Name { get; set; }

        public string Content { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        public bool IsTTS { get; set; }

        public string Valid { get; set; }
    }
}
