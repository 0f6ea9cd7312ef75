/*
 * Wraps a USB printer's DirectPrinterData as a PrinterNameWithContext. It exposes
 * IUSBPrinterDiscoveryInfo by reading through to the data object, and IDiscoveredPrinterProperties
 * as a six-entry label and value list for display. Members are explicit interface implementations
 * that read the context on each call, so they reflect later changes to the data and require the
 * context to be a DirectPrinterData.
 */
using System.Collections.Generic;
using PrintEngine.Common;
using PrintEngine.Common.Properties;

namespace PrintersDiscovery
{
    class PrinterNameWithUSBContext : PrinterNameWithContext, IUSBPrinterDiscoveryInfo, IDiscoveredPrinterProperties
    {
        string IUSBPrinterDiscoveryInfo.VID
        {
            get
            {
                // The ID and port getters return the lazily parsed values. They are null when the
                // wrapped data is not of a USB type, and the IDs are empty when the device path
                // lacks the pattern, while the port falls back to the alternative port or "0".
                return this.DirectPrinterDataContext().USBVID;
            }
        }

        string IUSBPrinterDiscoveryInfo.PID
        {
            get
            {
                return this.DirectPrinterDataContext().USBPID;
            }
        }

        string IUSBPrinterDiscoveryInfo.USBPort
        {
            get
            {
                return this.DirectPrinterDataContext().USBPort;
            }
        }

        string IUSBPrinterDiscoveryInfo.DevicePath
        {
            get
            {
                return this.DirectPrinterDataContext().Enumed_DevicePath;
            }
        }

        string IUSBPrinterDiscoveryInfo.DriverName
        {
            get
            {
                return this.DirectPrinterDataContext().DriverName;
            }
        }

        bool IUSBPrinterDiscoveryInfo.IsWinUSBPrinter
        {
            get
            {
                return this.DirectPrinterDataContext().IsWinUSBPrinter;
            }
        }

        bool IUSBPrinterDiscoveryInfo.IsUSBPrintPrinter
        {
            get
            {
                return this.DirectPrinterDataContext().IsUSBPrintPrinter;
            }
        }

        List<DiscoveredPrinterProperty> IDiscoveredPrinterProperties.Properties
        {
            get
            {
                // Interface-typed reference so the explicit members above can be called.
                IUSBPrinterDiscoveryInfo me = this;

                var discoveryMode = Resources.PrinterPropertyLabelValueProviderNameWindowsUsb;

                var printerDriverName = me.DriverName;
                var usbMode = string.Empty;
                // Any printer not of the USB print type gets the WinUSB label, including one of
                // neither USB type.
                if (me.IsUSBPrintPrinter)
                {
                    usbMode = Resources.PrinterPropertyLabelValueUsbTypeUsbPrinter;
                }
                else
                {
                    usbMode = Resources.PrinterPropertyLabelValueUsbTypeWinUSB;
                }
                return new List<DiscoveredPrinterProperty>()
                { 
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelProviderName, discoveryMode),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelDriverName, printerDriverName),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelUsbDevicePath, me.DevicePath),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelUsbVid, me.VID),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelUsbPid, me.PID),
                    new DiscoveredPrinterProperty(Resources.PrinterPropertyLabelUsbType, usbMode),
                };
            }
        }

        /// <summary>
        /// context is typed object but must be a DirectPrinterData for the getters to work.
        /// </summary>
        internal PrinterNameWithUSBContext(string printerName, object context) : base(printerName, context)
        {
        }
    }
}
