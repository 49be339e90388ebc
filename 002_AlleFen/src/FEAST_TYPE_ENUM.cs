public enum FEAST_TYPE_ENUM
{
    JIU = 1,
}
