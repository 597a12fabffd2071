using System.Runtime.Serialization;

namespace Exporter
{
    /**
     * Answer of signal_by_id.
     */
    [DataContract]
    public class Signal
    {
    }
}
