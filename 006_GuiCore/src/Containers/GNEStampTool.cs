/*
 * Gives the nested partial class a public parameterless constructor whose body is empty.
 */
namespace Containers {
    
    internal partial class ContainerGroup {
        internal partial class EmbeddedImages {
            public EmbeddedImages() {
            }
        }
	}
}
