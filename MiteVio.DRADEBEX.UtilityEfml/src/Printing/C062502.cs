/*
 * Sets up one printing report by fixing its function ID, form ID and log title at construction,
 * with a write-only TAIKAINO setter.
 */
using MiteVio.DRADEBEX.UtilityEfml;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	//======================================================================
	///
	///													<<< C062502 >>>
	///	<summary>
	///				ＹＣ対象者リスト
	///	</summary>
	///
	//======================================================================
	public class C062502 : BaseInfo
	{
		public int TAIKAINO {
			// Only stores into the inherited ValueTAIKAINO, and it cannot be read back here.
			set {
				ValueTAIKAINO		=	value;
			}
		}

		public C062502()
		{
			ValueKinoID				=	KinoItem.Printing;
			ValueCyohyoID			=	Cyohyo.C062502;
			LogTitle				=	"062502 ＹＣ対象者リスト";
		}
	}
}
