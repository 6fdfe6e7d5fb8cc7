/*
 * Declares the licence and start-up state enums and a workflow activity whose codiceOfficina and
 * partitaIva inputs produce a StartUpState result.
 */
using System.Activities;

namespace LicenceBL
{
	public enum LicenceState : int
	{
		/// <summary>
		/// None is 0, the enum's default value; the later members count up to OffLine at 6.
		/// </summary>
		None,
		Attiva,
		NonAttiva,
		Demo,
		DemoOff,
		Corso,
		OffLine		
	}

	 public enum StartUpState : int
	 {
		Wait,
		RichiestaAutenticazione,
		VerificaConnesione,
		PrimoAvvio,
		AttivazioneDemo,		
		DemoAttivata,
		DemoScaduta,
		ValoriErrati,
		SoftwareAbilitato,
		SoftwareLimitato		 
	}


	public partial class LicenceActivity : Activity
	{
	    public	InArgument<string> codiceOfficina { get; set; }	
		public InArgument<string> partitaIva { get; set; }			
		public  OutArgument<StartUpState> result { get; set; }		
	
		
	}
}
