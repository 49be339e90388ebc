/*
 * Declares protobuf-net contracts for an auth message and its reply, player registration, the
 * realm and account records that Sm_Auth nests, and a ProtoCodes holder whose Code enum lists
 * numeric message codes. Cm_Auth and Cm_Register carry request fields. Sm_Auth carries a required
 * action, result code and result, plus optional RealmInfo and AccountInfo objects. Every class
 * only stores values and lets the ProtoBuf attributes set the wire layout. The names of codes 1 to
 * 3 match the heartbeat and reconnect messages, and codes 701 to 704 match the auth and register
 * messages. Nothing here maps a code to a class, so any code carried in a header must be resolved
 * elsewhere.
 */
namespace soldaNia.mProject.centerServer.protos
{
    /// <summary>
    /// Only action and platformType are required. Every other member is optional and omitted when
    /// it is null or 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Auth")]
    public class Cm_Auth : global::ProtoBuf.IExtensible
    {
        public Cm_Auth() { }

        private Cm_Auth.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_Auth.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private PlatformType _platformType;
        /// <summary>
        /// Written with TwosComplement as a varint. Because it is required, it is written even when
        /// its value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"platformType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PlatformType platformType
        {
            get { return _platformType; }
            set { _platformType = value; }
        }
        private byte[] _sessionId = default(byte[]);
        /// <summary>
        /// sessionId, uid and args form one group, and the three temporary fields form a second.
        /// All six are independent optional fields, and the contract neither requires either group
        /// nor forbids sending both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        private byte[] _uid = default(byte[]);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private byte[] _args = default(byte[]);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"args", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] args
        {
            get { return _args; }
            set { _args = value; }
        }
        private byte[] _temporarySessionId = default(byte[]);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"temporarySessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] temporarySessionId
        {
            get { return _temporarySessionId; }
            set { _temporarySessionId = value; }
        }
        private byte[] _temporaryUid = default(byte[]);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"temporaryUid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] temporaryUid
        {
            get { return _temporaryUid; }
            set { _temporaryUid = value; }
        }
        private byte[] _temporaryArgs = default(byte[]);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"temporaryArgs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] temporaryArgs
        {
            get { return _temporaryArgs; }
            set { _temporaryArgs = value; }
        }
        private int _outerRealmId = default(int);
        /// <summary>
        /// A value of 0 is dropped on write, so a reader cannot tell a realm id of 0 from no id.
        /// Negative ids cost ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"outerRealmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int outerRealmId
        {
            get { return _outerRealmId; }
            set { _outerRealmId = value; }
        }
        private byte[] _publisher = default(byte[]);
        /// <summary>
        /// publisher, channel, adPlatform, adPlan and deviceId are raw bytes. The contract fixes no
        /// text encoding, so both sides must agree on one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"publisher", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] publisher
        {
            get { return _publisher; }
            set { _publisher = value; }
        }
        private byte[] _channel = default(byte[]);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private byte[] _adPlatform = default(byte[]);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"adPlatform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] adPlatform
        {
            get { return _adPlatform; }
            set { _adPlatform = value; }
        }
        private byte[] _adPlan = default(byte[]);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"adPlan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] adPlan
        {
            get { return _adPlan; }
            set { _adPlan = value; }
        }
        private byte[] _deviceId = default(byte[]);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] deviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields with tags this class does not declare, so they are written back if the same
        /// instance is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The wire values equal the C# values: AUTH is 1 and BINDING is 2. This nested Action is a
        /// distinct type from the Action enums of the other classes.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {

            [global::ProtoBuf.ProtoEnum(Name = @"AUTH", Value = 1)]
            AUTH = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"BINDING", Value = 2)]
            BINDING = 2
        }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Sm_Auth")]
    public class Sm_Auth : global::ProtoBuf.IExtensible
    {
        public Sm_Auth() { }

        private Sm_Auth.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Auth.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _resultCode;
        /// <summary>
        /// Kept apart from the result enum: a separate required int, written even at 0. A value of
        /// 2 takes one varint byte, while -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode
        {
            get { return _resultCode; }
            set { _resultCode = value; }
        }
        /// <summary>
        /// Has no initializer, so a new instance holds 0 until it is assigned. The named members
        /// run from 1 to 4.
        /// </summary>
        private Sm_Auth.Result _result;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Sm_Auth.Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private byte[] _securityCode = default(byte[]);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"securityCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] securityCode
        {
            get { return _securityCode; }
            set { _securityCode = value; }
        }
        /// <summary>
        /// A nested message that is written only when it is not null. A reader that finds no tag 5
        /// sees null.
        /// </summary>
        private RealmInfo _realmInfo = default(RealmInfo);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"realmInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(RealmInfo))]
        public RealmInfo realmInfo
        {
            get { return _realmInfo; }
            set { _realmInfo = value; }
        }
        /// <summary>
        /// Same rule as realmInfo: a reader that finds no tag 6 sees null. A non-null AccountInfo
        /// whose playerId is null still goes out as an empty nested field, so the reader gets an
        /// object rather than null.
        /// </summary>
        private AccountInfo _accountInfo = default(AccountInfo);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(AccountInfo))]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }
        /// <summary>
        /// localHostAddress and recommendCountry are optional raw bytes, left off the wire when
        /// null.
        /// </summary>
        private byte[] _localHostAddress = default(byte[]);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"localHostAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] localHostAddress
        {
            get { return _localHostAddress; }
            set { _localHostAddress = value; }
        }
        private byte[] _recommendCountry = default(byte[]);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"recommendCountry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] recommendCountry
        {
            get { return _recommendCountry; }
            set { _recommendCountry = value; }
        }
        private int _vipMoneyRewards = default(int);
        /// <summary>
        /// A value of 0 is omitted, so a reader gets 0 whether the field was absent or was sent as
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"vipMoneyRewards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipMoneyRewards
        {
            get { return _vipMoneyRewards; }
            set { _vipMoneyRewards = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {

            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_AUTH", Value = 1)]
            RSEP_AUTH = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"RSEP_BINDING", Value = 2)]
            RSEP_BINDING = 2
        }

        /// <summary>
        /// The values run from 1 to 4, and SUCCESS is 2. Code that tests for success must compare
        /// against SUCCESS rather than against 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Result")]
        public enum Result
        {

            [global::ProtoBuf.ProtoEnum(Name = @"UNREGISTERED", Value = 1)]
            UNREGISTERED = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 2)]
            SUCCESS = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"FAIL_UNKNOWN_ERROR", Value = 3)]
            FAIL_UNKNOWN_ERROR = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"BLACK", Value = 4)]
            BLACK = 4
        }

    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProtoCodes")]
    public class ProtoCodes : global::ProtoBuf.IExtensible
    {
        public ProtoCodes() { }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoContract(Name = @"Code")]
        public enum Code
        {

            [global::ProtoBuf.ProtoEnum(Name = @"CM_HEARTBEAT", Value = 1)]
            CM_HEARTBEAT = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"CM_RECONNECT", Value = 2)]
            CM_RECONNECT = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_RECONNECT", Value = 3)]
            SM_RECONNECT = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"CM_AUTH", Value = 701)]
            CM_AUTH = 701,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_AUTH", Value = 702)]
            SM_AUTH = 702,

            [global::ProtoBuf.ProtoEnum(Name = @"CM_REGISTER", Value = 703)]
            CM_REGISTER = 703,

            [global::ProtoBuf.ProtoEnum(Name = @"SM_REGISTER", Value = 704)]
            SM_REGISTER = 704
        }

    }

    /// <summary>
    /// Two host and port pairs, all optional. A null host or a port of 0 is omitted, so a reader
    /// gets null and 0 for any server that was not sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RealmInfo")]
    public class RealmInfo : global::ProtoBuf.IExtensible
    {
        public RealmInfo() { }

        /// <summary>
        /// Raw bytes, like every host field here. A reader must decode them with the same text
        /// encoding the writer used.
        /// </summary>
        private byte[] _gameServerHost = default(byte[]);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gameServerHost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] gameServerHost
        {
            get { return _gameServerHost; }
            set { _gameServerHost = value; }
        }
        private int _gameServerPort = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameServerPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gameServerPort
        {
            get { return _gameServerPort; }
            set { _gameServerPort = value; }
        }
        private byte[] _chatServerHost = default(byte[]);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"chatServerHost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] chatServerHost
        {
            get { return _chatServerHost; }
            set { _chatServerHost = value; }
        }
        private int _chatServerPort = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"chatServerPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chatServerPort
        {
            get { return _chatServerPort; }
            set { _chatServerPort = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has only an optional playerId. With a null id, an instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountInfo")]
    public class AccountInfo : global::ProtoBuf.IExtensible
    {
        public AccountInfo() { }

        private byte[] _playerId = default(byte[]);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only action and securityCode are required. The remaining six members are optional and
    /// omitted at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Cm_Register")]
    public class Cm_Register : global::ProtoBuf.IExtensible
    {
        public Cm_Register() { }

        private Cm_Register.Action _action;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Cm_Register.Action action
        {
            get { return _action; }
            set { _action = value; }
        }
        private byte[] _securityCode;
        /// <summary>
        /// Required raw bytes here, while the securityCode in Sm_Auth is optional.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"securityCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] securityCode
        {
            get { return _securityCode; }
            set { _securityCode = value; }
        }
        private byte[] _playerName = default(byte[]);
        /// <summary>
        /// Optional bytes, not written when null. The contract sets no length limit or encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        /// <summary>
        /// MALE is both the initializer and the DefaultValue, so only FEMALE, with value 2, ever
        /// reaches the wire. A reader that finds no tag 4 gets MALE.
        /// </summary>
        private Cm_Register.Sex _sex = Cm_Register.Sex.MALE;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Cm_Register.Sex.MALE)]
        public Cm_Register.Sex sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _iconId = default(int);
        /// <summary>
        /// iconId and subPlatform are optional ints that are omitted at 0. A reader cannot tell 0
        /// from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }
        private int _subPlatform = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"subPlatform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int subPlatform
        {
            get { return _subPlatform; }
            set { _subPlatform = value; }
        }
        private bool _temporary = default(bool);
        /// <summary>
        /// Only true is written. Both false and an absent flag read back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"temporary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool temporary
        {
            get { return _temporary; }
            set { _temporary = value; }
        }
        private byte[] _countryChoose = default(byte[]);
        /// <summary>
        /// Optional bytes, dropped when null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"countryChoose", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(byte[]))]
        public byte[] countryChoose
        {
            get { return _countryChoose; }
            set { _countryChoose = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// REGISTER, with value 1, is the only named action. The action field stays at 0 until it
        /// is set.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Action")]
        public enum Action
        {

            [global::ProtoBuf.ProtoEnum(Name = @"REGISTER", Value = 1)]
            REGISTER = 1
        }

        [global::ProtoBuf.ProtoContract(Name = @"Sex")]
        public enum Sex
        {

            [global::ProtoBuf.ProtoEnum(Name = @"MALE", Value = 1)]
            MALE = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"FEMALE", Value = 2)]
            FEMALE = 2
        }

    }
}
