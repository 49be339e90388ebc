/*
 * Client request for the server time with no fields of its own. With no extension data it
 * serializes to zero bytes, and the answer comes back in Sm_ServerTime.
 */
using ProtoBuf;

namespace soldaNia.mProject.gameServer.protos
{
    [System.Serializable]
    [ProtoContract(Name = @"Cm_ServerTime")]
    public partial class Cm_ServerTime : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
