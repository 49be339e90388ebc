/*
 * Enums choosing where combined mesh output goes and which Unity renderer type is used.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

namespace DigitalOpus.MB.Core {
	public enum MB_OutputOptions{
		bakeIntoPrefab,
		bakeMeshsInPlace,
		bakeTextureAtlasesOnly,
		bakeIntoSceneObject
	}

	public enum MB_RenderType{
		meshRenderer,
		skinnedMeshRenderer,
	}
}
