namespace Exporter
{
    /**
     * One signalSetting of the configuration file: the server's id and the CSV column name.
     */
    public class SignalMapping
    {
        public int Id { get; set; }

        public string ColumnName { get; set; }
    }
}
