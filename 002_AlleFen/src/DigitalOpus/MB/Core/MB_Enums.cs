/// <summary>
/// Options for combining meshes: which objects may be combined, how UV2 lightmap channels are
/// handled, and where the baked result is written.
/// </summary>
public enum MB_ObjsToCombineTypes
{
    prefabOnly = 0,
    sceneObjOnly = 1,
    dontCare = 2,
}

namespace DigitalOpus.MB.Core
{
    public enum MB2_LightmapOptions
    {
        preserve_current_lightmapping = 0,
        ignore_UV2 = 1,
        copy_UV2_unchanged = 2,
        generate_new_UV2_layout = 3,
    }

    public enum MB2_OutputOptions
    {
        bakeIntoSceneObject = 0,
        bakeMeshAssetsInPlace = 1,
        bakeIntoPrefab = 2,
    }
}
