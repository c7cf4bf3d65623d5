namespace QUALARA.Mobile.App.Data.Local
{
    public class ColumnNames
    {
        public uint cid
        {
            get;
            set;
        }

        public string name
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public bool notnull
        {
            get;
            set;
        }

        public string dflt_value
        {
            get;
            set;
        }

        /// <summary>
        /// Zero when the column is not part of the primary key, otherwise its position in the key.
        /// </summary>
        public int pk
        {
            get;
            set;
        }
    }
}
