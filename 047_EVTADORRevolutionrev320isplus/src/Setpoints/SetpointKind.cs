/*
 * Lists the setpoint kinds from Off (0) to BatchInProgress (18); LastType shares value 18, marking
 * the final kind.
 */
namespace EVTADOR.Revolution.rev320isplus.Setpoints
{
	public enum SetpointKind 
	{ Off , Gross , Net , PositiveRelative , 
	  NegativeRelative , PercentRelative , 
	  Pause, Delay , WaitSS , Timer , CenterOfZero , AutoJog ,
	  Concur , InMotion , InRange , Counter ,
	  NegativeGross , NegativeNet , BatchInProgress , LastType = BatchInProgress } ;

}
