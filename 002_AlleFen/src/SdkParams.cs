/// <summary>
/// Key names of the pay information handed to a pay SDK.
/// </summary>
public class SdkParams
{
    public const string unitPriceKey = "unitPrice";
    public const string unitNameKey = "unitName";
    public const string unitDescKey = "unitDesc";
    public const string orderIdKey = "orderId";
    public const string extraInfoKey = "extraInfo";
    public const string serverNameKey = "serverName";
    public const string partyNameKey = "partyName";
}
