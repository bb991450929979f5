/*
 * A data contract that pairs a file name with its raw bytes, both serialized by WCF as data
 * members.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;
using System.ServiceModel.Activation;

namespace DashboardServer.Web.DataObjects
{
    [DataContract]
    public class RemoteFileInfo
    {
        [DataMember]
        public string FileName;

        [DataMember]
        public byte[] BinaryBuffer;
    }
}
