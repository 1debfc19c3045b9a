#pragma warning disable 1591

namespace TordaRix.Droid {
	
	
	public partial class Resource {

		public partial class Styleable {
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
