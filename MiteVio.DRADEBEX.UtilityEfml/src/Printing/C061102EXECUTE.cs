/*
 * Configures the shared C060302EXECUTE printer for the Final pattern as a result list, with
 * ProgramCyohyo switched off.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
   internal  class C061102EXECUTE : C060302EXECUTE
    {
        internal C061102EXECUTE() : base()
        {
            this.Dore = C060302EXECUTE.CyohyoPatarn.Final;
            this.ItemsPrintType = ParamKyogi.ItemsPrintType.ResultList;
            this.ProgramCyohyo = false;
        }
    }
}
