using System.Runtime.Serialization;

namespace Exporter
{
    /**
     * Answer of signals_by_ids: columns[j][i] is the value of the j-th id at times[i].
     */
    [DataContract]
    public class Signals
    {
        [DataMember]
        public string[] names;

        [DataMember]
        public string[] times;

        [DataMember]
        public double[][] columns;
    }
}
