/*
 * Configures the shared C060302EXECUTE printer for the KonseiFLG pattern as a result list, setting
 * KonseiFLG and switching ProgramCyohyo off.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
   internal  class C061405EXECUTE : C060302EXECUTE
    {
        internal C061405EXECUTE() : base()
        {
            this.Dore = C060302EXECUTE.CyohyoPatarn.KonseiFLG;
            this.ItemsPrintType = ParamKyogi.ItemsPrintType.ResultList;
            this.KonseiFLG = true;
            this.ProgramCyohyo = false;
        }
    }
}
