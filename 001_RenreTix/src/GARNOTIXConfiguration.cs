/*
 * Runs request and reply exchanges with a device over a port held by GARNOTIXCommunicator. A
 * caller first sets a poll window with GetWaitingTime, then sends with SendRequest, then reads
 * with GetCompleteResponse. Sending builds the bytes through the command creator, opens the port
 * and, for two commands, writes in chunks of a fixed size. Reading polls for a fixed-length first
 * frame whose echoed command matches, lets the response parser pull a status and a remaining
 * length from it, then reads and parses the rest according to the command. Results are published
 * through static members of GARNOTIXDataProvider (error flag, error code, parsed list) as well as
 * return values, and the port is closed after each read.
 */
#region Using

using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using RenreTix.Utilities;
using System.ServiceProcess;

#endregion

namespace RenreTix
{
    #region GARNOTIX Configuration Class

    /// <summary>
    /// This class provides the methods to send commands to GARNOTIX Printers and get response from them.
    /// </summary>
    public class GARNOTIXConfiguration
    {
        #region VARIABLES DECLARATIONS
        /// <summary>
        /// Static, so every instance shares it. SendRequest records here the command it last sent,
        /// including the resend made when a ping answers 105.
        /// </summary>
        public static string CurrentCommand;
        /// <summary>
        /// Static flag set true when RecieveFirstResponse starts polling and false when
        /// RecieveRemainingResponse starts.
        /// </summary>
        public static bool IsFromFirstResponse;
        public DateTime StartTime;
        /// <summary>
        /// Whole seconds left in the current BPSWaitTime window. It is refreshed after every poll
        /// and on a match, and is never below 0.
        /// </summary>
        public int RemainingTime;
        /// <summary>
        /// Poll window in seconds for RecieveFirstResponse, chosen per command by GetWaitingTime.
        /// Set it before polling: at 0 the deadline is the moment polling starts, which leaves time
        /// for little more than the single read the do-while always makes.
        /// </summary>
        public int BPSWaitTime;
        /// <summary>
        /// Set false when polling starts and true when polling ends with no time left, whether or
        /// not the last read matched.
        /// </summary>
        public bool IsRetryCompleted;
        public bool IsRetrying;        
        /// <summary>
        /// The three helpers are created once in the constructor and kept for the life of the
        /// instance.
        /// </summary>
        private readonly GARNOTIXConfigCommandCreator _garnotixConfigCommandCreator;
        private readonly GARNOTIXResponseParser _garnotixResponseParser;       
        public readonly GARNOTIXCommunicator GarnotixCommunicator;
        /// <summary>
        /// Whether this class believes the port is open. OpenPort sets it from the communicator and
        /// ClosePort clears it. The catch blocks that call GarnotixCommunicator.ClosePort directly
        /// leave it unchanged.
        /// </summary>
        bool _isPortOpened;
        /// <summary>
        /// Counts OpenPort calls over the life of this instance and is never reset. Only the very
        /// first call can therefore lead to a spooler restart.
        /// </summary>
        int _openPortTryCount;
        /// <summary>
        /// Outcome of the latest send, kept between calls. GetCompleteResponse reads only when it
        /// is true, so SendRequest must run before it.
        /// </summary>
        bool _isRequestSendSuccessfully;
        /// <summary>
        /// Value GetCompleteResponse returns. It is true only when the first parsed item equals the
        /// int 0.
        /// </summary>
        bool _isGotResponseSuccessfully;

        #endregion

        /// <summary>
        /// Constructor of GARNOTIXConfiguration class to  
        /// initialize its member variables.
        /// </summary>
        public GARNOTIXConfiguration()
        {
            _garnotixConfigCommandCreator = new GARNOTIXConfigCommandCreator();
            // The communicator is a public read-only field, so callers reach the same port object
            // this class opens and closes.
            GarnotixCommunicator = new GARNOTIXCommunicator();
            _garnotixResponseParser = new GARNOTIXResponseParser();
        }

        /// <summary>
        /// Function to get the Complete Response from BPS.
        /// Waits for the first response and then reads the remaining response.
        /// If the Response is not received in the specified timeout this function returns false.
        /// </summary>
        /// <param name="command">Input Command</param>
        /// <param name="data">BPS Request data</param>
        /// <param name="delayTime">Delay time between each attempt to read the response</param>
        /// <param name="firstResponse">Gets the first response</param>
        /// <param name="parsedResponse">Gets the Parsed response</param>
        /// <returns>Returns true if the response was received successfully</returns>
        public bool GetCompleteResponse(string command, ArrayList data, int delayTime, out byte[] firstResponse, out ArrayList parsedResponse)
        {
                // Both outputs start empty. An exit before any frame is read, such as after a
                // failed send, hands back an empty array and an empty list.
                firstResponse = new byte[0];               
                parsedResponse = new ArrayList();
                try
                {
                    // Reset on every call, so a failure in this call never reports an earlier
                    // call's success.
                    _isGotResponseSuccessfully = false;
                // A port closed since the send is reopened here. Reopening does not resend; the
                // request must still be pending from SendRequest.
                if (!_isPortOpened)
                    {
                        OpenPort();                        
                    }
                    // Nothing is read unless the last SendRequest succeeded. Otherwise the method
                    // only closes the port and returns false.
                    if (_isPortOpened && _isRequestSendSuccessfully)
                    {
                        if (firstResponse.Length == 0 || parsedResponse.Count == 0)
                        {
                           
                            // Polls with delayTime seconds between read attempts until a frame
                            // echoing command arrives or BPSWaitTime runs out. A null or empty
                            // result means nothing matched.
                            firstResponse = RecieveFirstResponse(command, true, data, delayTime);
                            if (firstResponse != null && firstResponse.Length!=0)
                            {
                                GARNOTIXLog.WriteLogMsg("GetCompleteResponse:FirstResponse Count" + firstResponse.Length.ToString());
                                
                                // Parsing the rest resets GARNOTIXDataProvider.Errorcode to 0, so
                                // the error checks below must run after this call or the codes
                                // they set would be wiped.
                                parsedResponse = RecieveRemainingResponse(firstResponse, command, data);
                                GARNOTIXLog.WriteLogMsg("GetCompleteResponse:ParsedResponse Count" + parsedResponse.Count.ToString());

                            // For 0x1008, the byte at index 9 of the first frame is compared with
                            // Constants.DHCPNotSupported. This needs a frame of at least ten
                            // bytes; a shorter one throws into the catch below.
                            if (command == "0x1008" && firstResponse[9] == Constants.DHCPNotSupported)
                            {
                                GARNOTIXDataProvider.Errorcode = Constants.DHCPNotSupported;
                            }
                            if (parsedResponse.Count > 0)
                            {
                                // Success means the first parsed item is a boxed int 0. A zero
                                // status with nothing left to read gives exactly [0]. An item of
                                // another type, such as a long 0 or a string, compares unequal.
                                _isGotResponseSuccessfully = parsedResponse[0].Equals(0);
                                // Pings and 0x180C skip this check, so for them a status of 4 or
                                // 105 is not flagged as an error here.
                                if (command != "0x0000" && command != "0x180C")
                                {
                                    // The cast throws InvalidCastException when the first item is
                                    // not an int. The catch then closes the port, and false is
                                    // returned because the Equals test above already failed.
                                    if(((int) parsedResponse[0] == 4) || ((int) parsedResponse[0] == 105))
                                    {
                                        GARNOTIXDataProvider.IsErrorOccured = true;
                                        GARNOTIXDataProvider.Errorcode = Constants.GenericResponseErrorCode;
                                    }
                                }

                                    GARNOTIXLog.WriteLogMsg("GetCompleteResponse:Status" + _isGotResponseSuccessfully);
                                    GARNOTIXLog.WriteLogMsg("Error Code: " + GARNOTIXDataProvider.Errorcode);
                                }
                            }
                            else
                            {
                                // No matching first frame arrived within the window, which is
                                // reported with the generic response error code rather than the
                                // USB one.
                                _isGotResponseSuccessfully = false;
                                GARNOTIXLog.WriteLogMsg("GetCompleteResponse:Status" + _isGotResponseSuccessfully);
                                GARNOTIXDataProvider.IsErrorOccured = true;
                                GARNOTIXDataProvider.Errorcode = Constants.GenericResponseErrorCode;
                                GARNOTIXLog.WriteLogMsg("Error Code: " + GARNOTIXDataProvider.Errorcode);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions end here: the port is closed, the error is logged and not
                    // rethrown, and false is returned.
                    if (_isPortOpened)
                    {
                        ClosePort();
                    }
                    GARNOTIXLog.WriteErrorLog(exception);
                }
            // Every path reaches this point, so the port is closed after each read whether it
            // succeeded, failed or threw.
            if (_isPortOpened)
            {
                ClosePort();
            }
                return _isGotResponseSuccessfully;
        }

        /// <summary>
        /// This function recieves the first response from given BPS.
        /// First response using for known the incoming data length, and it will send the remaining request.
        /// </summary>
        /// <param name="command">Input command</param>
        /// <param name="isRequestSendSuccess">Request Status</param>
        /// <param name="data">BPS Data</param>
        /// <param name="delayTime">Delay Time between each respone.</param>
        /// <returns>Return the first Response</returns>
        public byte[] RecieveFirstResponse(string command, bool isRequestSendSuccess, ArrayList data, int delayTime)
        {
            // Stays an empty array only if the loop body never assigns it. Every failed pass sets
            // it to null.
            byte[] response = new byte[0];
            // Time of the next scheduled read. It is advanced by delayTime each pass, so reads
            // keep a fixed cadence measured from the start, not a fixed gap after each read.
            DateTime sleepStart = DateTime.Now;
            // Deadline for the whole poll. Polling continues while the clock has not passed it.
            DateTime endTime = DateTime.Now.AddSeconds(BPSWaitTime);
            // Length of the fixed-size first frame that every read asks for. Only a read of
            // exactly this length is examined.
            int bpsSatus = Constants.BPSUpToSatusLength;
            try
            {
                // Both flags are set before the first read, so they describe this poll even if it
                // throws.
                IsFromFirstResponse = true;
                IsRetryCompleted = false;
                do
                {
                    var sleepEnd = DateTime.Now;
                    // Sleeps only if the scheduled time is still ahead; a read that overran its
                    // slot is followed at once by the next one. Example: with delayTime 2, reads
                    // are due at 0, 2 and 4 s; if the read started at 2 s ends at 5 s, the read
                    // due at 4 s runs immediately.
                    if (sleepEnd < sleepStart)
                    {
                        Thread.Sleep(sleepStart-sleepEnd);
                    }
                    // Asks the communicator for exactly bpsSatus bytes. A null or short result is
                    // discarded below.
                    response = GarnotixCommunicator.GetResponse(bpsSatus);

                    if ((response != null) && (response.Length == bpsSatus))
                    {
                        string echoedCommand;
                        // Rebuilds the echoed command from bytes 6 (low) and 7 (high) as hex
                        // digits after the ZeroX prefix, matching the form of the command strings.
                        // When byte 7 is 0, only byte 6 is shown, padded with ZeroZero: byte 6 =
                        // 0x06 gives ZeroZero, then "06".
                        if(response[7] == 0)
                        {
                            echoedCommand = Constants.ZeroX + Constants.ZeroZero + BitConverter.ToString(response, 6, 1).Replace(Constants.Hyphen, string.Empty);
                        }
                        else if(response[6] == 0 && command != "0x1000" && command != "0x1800")
                        {
                            // Byte 6 is 0 here, so byte 7 alone is padded: byte 7 = 0x08 gives
                            // ZeroZero, then "08". Commands 0x1000 and 0x1800 skip this branch and
                            // go straight to the full order below.
                            echoedCommand = Constants.ZeroX + Constants.ZeroZero + BitConverter.ToString(response, 7, 1).Replace(Constants.Hyphen, string.Empty);
                        }
                        else
                        {
                            // Full order, high byte then low: byte 6 = 0x08 and byte 7 = 0x10 give
                            // "10" then "08", the digits of 0x1008.
                            echoedCommand = Constants.ZeroX + BitConverter.ToString(response, 7, 1).Replace(Constants.Hyphen, string.Empty);
                            echoedCommand += BitConverter.ToString(response, 6, 1).Replace(Constants.Hyphen, string.Empty);
                        }

                        // Frames must start with bytes 27 and 66. A frame of the right length that
                        // starts otherwise is cleared below, and polling goes on.
                        if (response[0] == Constants.HeaderFirstPart && response[1] == Constants.HeaderSecondPart)
                        {

                            // A match on this first reading ends polling and keeps the frame.
                            if (echoedCommand == command)
                        {
                                GARNOTIXDataProvider.IsErrorOccured = false;
                                var span = endTime.Subtract(DateTime.Now);
                                // The whole time left in seconds: with 2 minutes 10 seconds left
                                // this stores 130. The value goes negative once the deadline has
                                // passed, so it is clamped to 0 below.
                                RemainingTime = (int)span.TotalSeconds;
                                if (RemainingTime < 0)
                                {
                                    RemainingTime = 0;
                                }
                                break;
                            }
                            else
                            {
                                // Second attempt, in full high-then-low order, for frames whose
                                // padded form did not match. A frame with byte 6 = 0 and byte 7 =
                                // 0x08 first yields the padded "08", then the digits 0800 here,
                                // which match 0x0800.
                                echoedCommand = Constants.ZeroX + BitConverter.ToString(response, 7, 1).Replace(Constants.Hyphen, string.Empty);
                                echoedCommand += BitConverter.ToString(response, 6, 1).Replace(Constants.Hyphen, string.Empty);

                                if (echoedCommand == command)
                                {
                                    // Same success path as a match on the first reading: the error
                                    // flag is cleared, RemainingTime is clamped and polling stops.
                                    GARNOTIXDataProvider.IsErrorOccured = false;
                                    var span = endTime.Subtract(DateTime.Now);
                                    RemainingTime = (int)span.TotalSeconds;
                                    if (RemainingTime < 0)
                                    {
                                        RemainingTime = 0;
                                    }
                                    break;
                                }
                                else
                            {
                                    // A well-formed frame echoing a different command is dropped
                                    // and polling goes on. The error flag stays clear because this
                                    // is not yet a failure.
                                    response = null;
                                    GARNOTIXDataProvider.IsErrorOccured = false;
                                GARNOTIXLog.WriteLogMsg("RecieveFirstResponse: Response is for the previous un successful request" );

                            }
                        }

                    }
                    else
                    {
                        response = null;
                        GARNOTIXLog.WriteLogMsg("RecieveFirstResponse: Response is not proper");
                        }
                    }
                    else
                    {
                        // Null or wrong-length read: there is nothing to examine, so polling
                        // continues.
                        response = null;
                    }
                    // Refreshed on every pass, so RemainingTime follows the window even when
                    // nothing matches.
                    var endspan = endTime.Subtract(DateTime.Now);
                    RemainingTime = (int)endspan.TotalSeconds;
                    if (RemainingTime < 0)
                    {
                        RemainingTime = 0;
                    }

                    sleepStart = sleepStart.AddSeconds(delayTime);
                        
                    
                } while (DateTime.Now <= endTime);
            }
            catch (Exception exception)
            {
                // Closes through the communicator directly, so _isPortOpened is not cleared here.
                // The exception is logged and swallowed, and the current response is returned.
                if (_isPortOpened)
                {
                    GarnotixCommunicator.ClosePort();
                }
                GARNOTIXLog.WriteErrorLog(exception);
            }
             // The port is closed when polling ends without a matching frame. A matched frame
             // leaves it open, so the rest of the reply can still be read; GetCompleteResponse
             // closes it afterwards.
             if (response == null)
             {
                 GarnotixCommunicator.ClosePort();
             }
             // A match with time left keeps IsRetryCompleted false. An exhausted window sets it
             // even if the last read matched.
             if (RemainingTime<=0)
             { 
                 IsRetryCompleted = true;
             }
            // Either the matched frame or null. It is null when the window ran out without a
            // match.
            return response;
        }

        /// <summary>
        /// This function recieves the remaining response from given BPS.
        /// </summary>
        /// <param name="firstResponse">First Response</param>
        /// <param name="command">GARNOTIX Command</param>
        /// <param name="data">Data</param>
        /// <returns>Parsed response</returns>
        public ArrayList RecieveRemainingResponse(byte[] firstResponse, string command, ArrayList data)
        {
            // The shared parsed list on GARNOTIXDataProvider is replaced first, so a null first
            // frame or a failure leaves it empty instead of holding an earlier result.
            GARNOTIXDataProvider.Parsedresponse = new ArrayList();
            try
            {
                // Marks that polling is over and the rest of the reply is being handled.
                IsFromFirstResponse = false;

                if (firstResponse != null)
                {
                    int responseStatus;
                    int remainingLenghthToRead;

                    // The parser reads the header of the first frame and yields the device status
                    // and the count of bytes still to come.
                    _garnotixResponseParser.ParseGenericResponse(firstResponse, out responseStatus, out remainingLenghthToRead);
                    // The per-command result is stored in the shared list and also returned, so
                    // callers can read it from either place.
                    GARNOTIXDataProvider.Parsedresponse = GetResponseForEachCommands(command, responseStatus, remainingLenghthToRead, data);
                }
                else
                {
                    // A null first frame is treated as a port failure: the error flag is set, the
                    // port is closed and the generic USB error code is set.
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    ClosePort();
                    GARNOTIXDataProvider.Errorcode = Constants.GenericUSBErrorCode;
                }
            }
            catch (Exception exception)
            {
                // Unlike the polling and sending methods, this one rethrows after closing, so the
                // caller's catch runs as well.
                if (_isPortOpened)
                {
                    GarnotixCommunicator.ClosePort();
                }
                GARNOTIXLog.WriteErrorLog(exception);
                throw;
            }
            return GARNOTIXDataProvider.Parsedresponse;
        }
       
        /// <summary>
        /// Sends an already formed request in chunks of at most Constants.MaxFileSizeToTransfer
        /// without opening the port, so the port must already be open. A 2,500-byte request with a
        /// 1,000-byte limit goes out as 1,000, 1,000 and 500 bytes. The first failed chunk stops
        /// the transfer. The outcome is stored in _isRequestSendSuccessfully for a later
        /// GetCompleteResponse.
        /// </summary>
        public bool SendFWFileTransferRequest(byte[] request)
        {
            try
            {
                var fileRemaingRequest = request;

                // A do-while, so a request no longer than the limit, even an empty one, is still
                // sent once.
                do
                {
                if (fileRemaingRequest.Length > Constants.MaxFileSizeToTransfer)
                {
                    // spliting the requests
                    request = new byte[Constants.MaxFileSizeToTransfer];
                    // The remaining tail is copied into a new array each round, and the head
                    // becomes the chunk sent on this pass.
                    var remainingByeteArray = new byte[fileRemaingRequest.Length - Constants.MaxFileSizeToTransfer];
                    Buffer.BlockCopy(fileRemaingRequest, Constants.Zero, request, Constants.Zero, Constants.MaxFileSizeToTransfer);
                    Buffer.BlockCopy(fileRemaingRequest, Constants.MaxFileSizeToTransfer,
                                     remainingByeteArray, Constants.Zero,
                                     fileRemaingRequest.Length - Constants.MaxFileSizeToTransfer);
                    fileRemaingRequest = remainingByeteArray;
        }
                else
                {
                    request = fileRemaingRequest;
                    fileRemaingRequest = new byte[Constants.Zero];
                    }
                    // The loop stops on the first failed chunk, and that failure is the status
                    // returned.
                    _isRequestSendSuccessfully = GarnotixCommunicator.SendRequest(request);
                GARNOTIXLog.WriteLogMsg("SendRequest: Command=FWFiletransfer  Status:" + _isRequestSendSuccessfully.ToString());
            } while (_isRequestSendSuccessfully && fileRemaingRequest.Length != 0);

            }
            catch
            {
                // Exceptions pass unchanged to the caller, and the port is left as it is.
                throw;
            }
       
                return _isRequestSendSuccessfully;
        }
        /// <summary>
        /// This function sends the Request to BPS.
        /// </summary>
        /// <param name="command">BPS command to be sent to printer</param>
        /// <param name="data">Data with format for each command</param>
        /// <returns></returns>
        public bool SendRequest(string command, ArrayList data, string fileNeeedsToTransfer, byte[] fileAlreadyLoaded = null)
        {
            // Recorded before anything can fail, so it names this command even when building the
            // request or sending it throws.
            CurrentCommand = command;
            // Cleared first, so a failed open or a throw never returns an earlier send's success.
            _isRequestSendSuccessfully = false;
            try
            {
            // The creator builds the full request bytes from the command, the data and the file
            // arguments.
            var request = _garnotixConfigCommandCreator.FormRequest(command, data, fileNeeedsToTransfer, fileAlreadyLoaded);

                    // OpenPort is called on every send, even when the port is already open, and
                    // each call adds to the count that allows a single spooler restart.
                    if (OpenPort())
                    {
                    // Only these two commands are split into chunks of
                    // Constants.MaxFileSizeToTransfer, in the same way as
                    // SendFWFileTransferRequest. All other commands are sent in one write.
                    if (command == "0x0033" || command == "0x0013")
                            {
                                // Each pass sends the head of what remains and keeps the tail for
                                // the next pass, until nothing is left or a send fails.
                                var fileRemaingRequest = request;
                                do
                                {
                                    if (fileRemaingRequest.Length > Constants.MaxFileSizeToTransfer)
                                    {
                                        // spliting the requests
                                        request = new byte[Constants.MaxFileSizeToTransfer];
                                        var remainingByeteArray = new byte[fileRemaingRequest.Length - Constants.MaxFileSizeToTransfer];
                                        Buffer.BlockCopy(fileRemaingRequest, Constants.Zero, request, Constants.Zero, Constants.MaxFileSizeToTransfer);
                                        Buffer.BlockCopy(fileRemaingRequest, Constants.MaxFileSizeToTransfer,
                                                         remainingByeteArray, Constants.Zero,
                                                         fileRemaingRequest.Length - Constants.MaxFileSizeToTransfer);
                                        fileRemaingRequest = remainingByeteArray;
                                    }
                                    else
                                    {
                                        request = fileRemaingRequest;
                                        fileRemaingRequest = new byte[Constants.Zero];
                                    }
                                    // A failed chunk ends the transfer, and its status is the
                                    // one kept.
                                    _isRequestSendSuccessfully = GarnotixCommunicator.SendRequest(request);
                GARNOTIXLog.WriteLogMsg("SendRequest: Command=" + command+ " Status:" + _isRequestSendSuccessfully.ToString());
                        } while (_isRequestSendSuccessfully && fileRemaingRequest.Length != 0);
                    }
                    else
                        {
                    // A single write. Its status alone decides the result.
                    _isRequestSendSuccessfully = GarnotixCommunicator.SendRequest(request);
                GARNOTIXLog.WriteLogMsg("SendRequest: Command=" + command + " Status:" + _isRequestSendSuccessfully.ToString());
                }
                    }
                    // Also reached when OpenPort fails, because the flag is still false: the port
                    // is closed and the generic USB error code is set.
                    if (!_isRequestSendSuccessfully)
                    {
                        ClosePort();
                        GARNOTIXDataProvider.IsErrorOccured = true;
                        GARNOTIXDataProvider.Errorcode = Constants.GenericUSBErrorCode;
                    }
                }
            catch (Exception exception)
            {
                // A throw from the request builder or the communicator is logged and swallowed,
                // and false is returned because the flag was cleared at the start.
                if (_isPortOpened)
                {
                    GarnotixCommunicator.ClosePort();
                }
                GARNOTIXLog.WriteErrorLog(exception);
            }
                return _isRequestSendSuccessfully;            
        }

        /// <summary>
        /// Function to open the Port
        /// </summary>
        /// <returns>true/false</returns>
        public bool OpenPort()
        {
            try
            {
                // Counted before the attempt, so the first call sees 1 and the nested retry sees
                // 2.
                _openPortTryCount++;
                // The communicator's answer alone sets the flag that this method returns.
                _isPortOpened = GarnotixCommunicator.OpenPort();
                GARNOTIXLog.WriteLogMsg("In Openport");
                if (!_isPortOpened)
                {
                    if (_openPortTryCount == 1)
                    {
                        // Restarting the print spooler is tried once before a second open, whose
                        // result is returned. The nested call sees a count of 2 and cannot restart
                        // again. Controlling a Windows service needs the matching rights, and a
                        // refusal throws into the catch below.
                        RestartNetSpoolerService();
                        return OpenPort();
                    }
                    // Reached by a failed open on any call after the first, including the retry
                    // made after the restart.
                    GARNOTIXLog.WriteLogMsg("Openport is failed");
                    // Closing after a failed open clears _isPortOpened through ClosePort and
                    // closes the communicator as well.
                    ClosePort();
                    GARNOTIXDataProvider.IsErrorOccured = true;
                    GARNOTIXDataProvider.Errorcode = Constants.GenericUSBErrorCode;
                }
            }
            catch (Exception exception)
            {
                // If the restart or the open throws, no further open is tried. The port is closed,
                // and the flag, false after the failed first open, is returned.
                GARNOTIXLog.WriteErrorLog(exception);
                ClosePort();
            }
            return _isPortOpened;
        }

        /// <summary>
        /// Restarts the Windows service named Spooler. A running service is stopped, awaited until
        /// Stopped, then started and awaited until Running. Both waits have no time limit. A
        /// service in any other state, such as paused or pending, is left alone. The controller is
        /// disposed when the method ends.
        /// </summary>
        public void RestartNetSpoolerService()
        {
            GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService started");
            using ServiceController sc = new ServiceController("Spooler");
            GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService status=" + sc.Status);
            if (sc.Status == ServiceControllerStatus.Running)
            {
                // Requests the stop, then blocks until the service reports Stopped. The log lines
                // record the status as read at each of these moments.
                sc.Stop();
                GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService status=" + sc.Status);
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
                GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService status=" + sc.Status);
            }
            // Checked again after the wait, so a service that was running goes on to be started,
            // and one already stopped is simply started.
            if (sc.Status == ServiceControllerStatus.Stopped)
            {
                sc.Start();
                GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService status=" + sc.Status);
                sc.WaitForStatus(ServiceControllerStatus.Running);
                GARNOTIXLog.WriteLogMsg("RestartNetSpoolerService status=" + sc.Status);
            }
        }

        /// <summary>
        /// Function to close the port
        /// </summary>
        public void ClosePort()
        {
            try
            {
                // The log line comes first, so every close attempt is recorded even if it fails.
                GARNOTIXLog.WriteLogMsg("in ClosePort");
                GarnotixCommunicator.ClosePort();
                // Cleared only after the communicator closes without throwing. If it throws, the
                // flag stays set and the error is only logged.
                _isPortOpened = false;
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
            }
        }

        /// <summary>
        ///This function parses the remaining response to the readable format.
        /// </summary>
        /// <param name="command">Input Command</param>
        /// <param name="responseStatus">Response Status</param>
        /// <param name="remainingLenghthToRead">Remaining Length to Read</param>
        /// <returns>Parsed remaining response</returns>
        private ArrayList GetParsedResponse(string command, int responseStatus, int remainingLenghthToRead)
        {
            // Stays empty when the follow-up read returns null, which leaves GetCompleteResponse
            // returning false.
            var statusResponse = new ArrayList();
            try
            {
                
                // Only a zero status with bytes remaining triggers a second read, and it asks for
                // exactly that many bytes in one call.
                if (responseStatus == 0 && remainingLenghthToRead > 0)
                {
                    var tempResponse = GarnotixCommunicator.GetResponse(remainingLenghthToRead);
                    if (tempResponse != null)
                    {
                        // The parser turns the remaining bytes into a list whose shape depends on
                        // the command.
                        statusResponse = _garnotixResponseParser.ParseRemainingBytesOfResponse(command, tempResponse);
                    }
                }
                else
                {
                    // Any other case gives a one-item list holding the status: a zero status with
                    // nothing left gives [0], which counts as success, and a status of 3 gives
                    // [3].
                    statusResponse.Add(responseStatus);
                }
            }
            catch (Exception exception)
            {
                if (_isPortOpened)
                {
                    GarnotixCommunicator.ClosePort();
                }
                GARNOTIXLog.WriteErrorLog(exception);
                throw;
            }
            return statusResponse;
        }

        /// <summary>
        /// Sets BPSWaitTime, the poll window in seconds, from the command string. Commands not
        /// listed get Constants.DefaultWaitingTime. Call it before reading, since
        /// RecieveFirstResponse uses BPSWaitTime when it starts.
        /// </summary>
        public void GetWaitingTime(string command)
        {
            try
            {
                switch (command)
                {
                    // The ping has a wait of its own. Commands in the same case group share a wait
                    // constant.
                    case "0x0000":
                        BPSWaitTime = Constants.BPSReadyWaitingTime;
                        break;
                    case "0x1802":
                        BPSWaitTime = Constants.GetEthSettingWaitingTime;
                        break;
                    case "0x1008":
                        BPSWaitTime = Constants.GetWiFiSettingWaitingTime;
                        break;
                    case "0x100C":
                        BPSWaitTime = Constants.GetSSIDWaitingTime;
                        break;
                    case "0x100E":
                    case "0x101A":
                        BPSWaitTime = Constants.GetConnectSSIDWaitingTime;
                        break;
                    case "0x1019":
                    case "0x1018":
                        BPSWaitTime = Constants.GetConnectEnterpriseSSIDWaitingTime;
                        break;
                    case "0x0024":
                    case "0x0022":
                    case "0x0023":
                    case "0x0021":
                        BPSWaitTime = Constants.GetMACWaitingTime;
                        break;
                    case "0x1103":
                    case "0x1102":
                    case "0x1001":
                    case "0x1801":
                    case "0x0801":
                    case "0x1101":
                        BPSWaitTime = Constants.SetStatusDelayTime;
                        break;
                    case "0x180C":
                    case "0x1808":
                    case "0x1000":
                    case "0x1800":
                    case "0x0800":
                    case "0x1100":
                    case "0x0006":
                        BPSWaitTime = Constants.GetStatusDelayTime;
                        break;
                    case "0x0017":
                        BPSWaitTime = Constants.SetFactoryDefaultDelayTime;
                        break;

                    default:
                        BPSWaitTime = Constants.DefaultWaitingTime;
                        break;
                }
                // The chosen wait is logged so each poll window can be traced.
                GARNOTIXLog.WriteLogMsg("GetWaitingTime:" + BPSWaitTime);
            }
            catch (Exception exception)
            {
                GARNOTIXLog.WriteErrorLog(exception);
                throw;
            }
        }

        /// <summary>
        /// This function gives the readable response of each commands.
        /// </summary>
        /// <param name="command">BPS Command</param>
        /// <param name="responseStatus">Response Status</param>
        /// <param name="remainingLenghthToRead">Total length of remaining response</param>
        /// <param name="data">BPS format Request</param>
        /// <returns></returns>
        private ArrayList GetResponseForEachCommands(string command, int responseStatus, int remainingLenghthToRead, ArrayList data)
        {
            // Counts passes of the ping loop below.
            var retryPingCout = 0;
            // The shared error code is cleared on every dispatch, including the nested dispatch
            // after a ping resend.
            GARNOTIXDataProvider.Errorcode = 0;
            // Starts empty. For the commands handled from 0x1802 through 0x0810, a non-zero status
            // other than 2 returns it still empty.
            ArrayList parsedResponse = new ArrayList();
            try
            {
            switch (command)
            {
                // The commands from here through 0x1809 follow one pattern. Status 0 reads and
                // parses the rest of the reply. Status 2 or any other status returns the parser's
                // list, sets the error flag and uses the status as the error code. Only the log
                // text differs.
                case "0x0006":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1102":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1808":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x0021":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x0023":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1015":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x100F":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1000":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1100":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1101":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1001":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1800":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x0800":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x180C":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x0036":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1803":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                        // For 0x1803, status 38 is handled in the same way as status 2.
                        case 38:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x0007":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1805":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                case "0x1809":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command FW version is below 1.48 ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = true;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("ErroCode:" + responseStatus.ToString());
                            break;
                    }
                    break;

                // From here through 0x0810, status 2 sets the error code but clears the error
                // flag, and any other non-zero status leaves the list empty with no code recorded.
                case "0x1802":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:
                       
                            break;
                    }
                          
                    break;

                case "0x100C":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                case "0x1008":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                case "0x0804":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                case "0x0802":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                case "0x0806":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                case "0x0810":
                    switch (responseStatus)
                    {
                        case 0:
                            parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                            break;
                        case 2:
                            parsedResponse = _garnotixResponseParser._parsedResponse;
                            GARNOTIXDataProvider.IsErrorOccured = false;
                            GARNOTIXDataProvider.Errorcode = responseStatus;
                            GARNOTIXLog.WriteLogMsg("Unsupported Command  ErroCode:" + responseStatus.ToString());
                            break;
                        default:

                            break;
                    }

                    break;

                    #region PING

                // Ping. Status 0 reads on. Statuses 4 and 2 set the code but leave the flag clear.
                // Status 105 resends the ping and reads the new reply. Any other status flags an
                // error and closes the port.
                case "0x0000":
                    do
                    {
                        var okResponse = new byte[0];
                        switch (responseStatus)
                        {
                            case 0:
                                parsedResponse = GetParsedResponse(command, responseStatus, remainingLenghthToRead);
                                break;
                            case 4:
                                parsedResponse = _garnotixResponseParser._parsedResponse;
                                GARNOTIXDataProvider.IsErrorOccured = false;
                                GARNOTIXDataProvider.Errorcode = responseStatus;
                                GARNOTIXLog.WriteLogMsg("Card Not Found ErroCode:" + responseStatus.ToString());
                                break;
                            case 2:
                                parsedResponse = _garnotixResponseParser._parsedResponse;
                                GARNOTIXDataProvider.IsErrorOccured = false;
                                GARNOTIXDataProvider.Errorcode = responseStatus;
                                GARNOTIXLog.WriteLogMsg("Unsupported Command ErroCode:" + responseStatus.ToString());
                                break;
                            case 105:
                                // The resend goes through SendRequest, which opens the port and
                                // sets CurrentCommand again. It then polls with a 5-second step
                                // within the BPSWaitTime still set. A second 105 repeats this
                                // through the nested RecieveRemainingResponse, which also replaces
                                // the shared parsed list.
                                if (SendRequest(command, data, null))
                                {
                                    okResponse = RecieveFirstResponse(command, true, null, 5);
                                }
                                // A failed resend leaves the reply empty. A null reply is reported
                                // by RecieveRemainingResponse.
                                if (okResponse != null && okResponse.Length == 0)
                                    break;
                                else
                                    parsedResponse = RecieveRemainingResponse(okResponse, command, data);
                                break;

                            case 1:
                            case 3:
                            default:
                                parsedResponse = _garnotixResponseParser._parsedResponse;
                                GARNOTIXDataProvider.IsErrorOccured = true;
                            // Closed here at once for these statuses. GetCompleteResponse then
                            // finds the port already closed and skips its own close.
                            if (_isPortOpened)
                            {
                                ClosePort();
                            }
                                GARNOTIXDataProvider.Errorcode = responseStatus;
                                break;

                        }
                        // Each pass then sleeps Constants.Second. The loop repeats only while the
                        // count equals Constants.BPSReadyRetryCountIfNotSuccess. The first pass
                        // leaves the count at 1, so a second pass happens only when that constant
                        // is 1, and the count of 2 then ends the loop.
                        retryPingCout++;
                        Thread.Sleep(Constants.Second);
                    } while (retryPingCout == Constants.BPSReadyRetryCountIfNotSuccess);
                    break;

                #endregion
                default:
                    // Commands without a case return the parser's list without any status handling
                    // or further read.
                    parsedResponse = _garnotixResponseParser._parsedResponse;
                    break;

            }
            }
            catch (Exception exception)
            {
                // Logged and rethrown, so RecieveRemainingResponse and then GetCompleteResponse
                // handle the failure as well.
                GARNOTIXLog.WriteErrorLog(exception);
                throw;
            }
            return parsedResponse;
        }
    }
    #endregion
}
