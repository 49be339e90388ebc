/*
 * Enumerates Spine attachment kinds; values follow declaration order from zero.
 */
namespace Spine {
				public enum AttachmentType {
								region, boundingbox, mesh, skinnedmesh
				}
}
