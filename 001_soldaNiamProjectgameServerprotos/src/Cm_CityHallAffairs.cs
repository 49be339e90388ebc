/*
 * Protobuf-net message with no declared fields, so it serializes to zero bytes. Anything unknown
 * received in it is kept in the extension object and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace soldaNia.mProject.gameServer.protos

{
    [Serializable, ProtoContract(Name=@"Cm_CityHallAffairs")]
    public class Cm_CityHallAffairs : IExtensible
    {
    
        private IExtension extensionObject;
        
            
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
}
