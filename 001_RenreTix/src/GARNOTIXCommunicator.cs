#region Using

using RenreTix.Simulator;
using RenreTix.Utilities;

#endregion

namespace RenreTix
{
    #region GARNOTIX Communicator Class

    /// <summary>
    /// Opens the port of the printer named by Constants.PrinterName and writes and reads raw
    /// frames through the spooler Bidi helper, or through the simulator when simulator mode is on.
    /// </summary>
    public class GARNOTIXCommunicator
    {
        #region VARIABLES DECLARATIONS

        private readonly bool _isSimulatorModeOn;
        private bool _isPortOpened;

        #endregion

        /// <summary>
        /// The helper is chosen once here from the simulator flag, so RenreTixInitialization must
        /// already have run.
        /// </summary>
        public GARNOTIXCommunicator()
        {
            _isSimulatorModeOn = RenreTixInitialization.GlobalSettingsProvider.IsSimulatorModeOn;
        }

        /// <summary>
        /// Function to open the Port
        /// </summary>
        /// <returns>true when the port is open</returns>
        public bool OpenPort()
        {
            _isPortOpened = _isSimulatorModeOn
                ? SyranexBidiSimulatorHelper.OpenPort(Constants.PrinterName)
                : SyranexBidiHelper.OpenPort(Constants.PrinterName);
            return _isPortOpened;
        }

        /// <summary>
        /// Function to close the port. Nothing is sent when no port is open.
        /// </summary>
        public void ClosePort()
        {
            if (!_isPortOpened)
            {
                return;
            }
            _isPortOpened = false;
            if (_isSimulatorModeOn)
            {
                SyranexBidiSimulatorHelper.ClosePort(Constants.PrinterName);
            }
            else
            {
                SyranexBidiHelper.ClosePort(Constants.PrinterName);
            }
        }

        /// <summary>
        /// Writes the whole request to the port.
        /// </summary>
        /// <param name="request">Request frame</param>
        /// <returns>true when every byte was written</returns>
        public bool SendRequest(byte[] request)
        {
            var written = _isSimulatorModeOn
                ? SyranexBidiSimulatorHelper.WriteData(Constants.PrinterName, request)
                : SyranexBidiHelper.WriteData(Constants.PrinterName, request);
            return written == request.Length;
        }

        /// <summary>
        /// Reads a response from the port.
        /// </summary>
        /// <param name="bytesToRead">Number of bytes to read</param>
        /// <returns>Bytes read, or null when nothing came back</returns>
        public byte[] GetResponse(int bytesToRead)
        {
            return _isSimulatorModeOn
                ? SyranexBidiSimulatorHelper.ReadData(Constants.PrinterName, bytesToRead)
                : SyranexBidiHelper.ReadData(Constants.PrinterName, bytesToRead);
        }
    }

    #endregion
}
