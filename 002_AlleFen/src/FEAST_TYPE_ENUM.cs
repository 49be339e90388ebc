public enum FEAST_TYPE_ENUM
{
    /// <summary>
    /// The ten-draw-only feast that needs the life-long card, as QHUI_TavernInfo treats feast 4.
    /// </summary>
    JIU = 4,
}
