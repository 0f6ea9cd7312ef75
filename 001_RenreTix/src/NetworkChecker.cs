using RenreTix.Interfaces;
using RenreTix.Simulator;

namespace RenreTix
{
	/// <summary>
	/// Chooses the real or simulated network check helper.
	/// </summary>
	public class NetworkChecker
	{
		
		/// <summary>
		/// NetworkCheckHelper
		/// </summary>
		public INetworkChecker NetworkCheckHelper;
        
		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkChecker"/> class. 
		///NetworkChecker Constructor
		/// </summary>
		public NetworkChecker()
		{
			// Reads the global settings, so RenreTixInitialization must have run first.
			if (RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn)
				{
					this.NetworkCheckHelper = new NetworkCheckSimulatorHelper();
				}
				else
				{
					this.NetworkCheckHelper = new NetworkCheckHelper();
				}
				
		}
    }
    
}
