/*
 * Sends "w" to the device on a named serial port and collects the text it answers with, polling
 * every 150 ms until a poll returns nothing. It returns that text in a WeigtherStruct with status
 * 0, or status 1 when the reply is empty or an error occurs. The port is closed in finally, so
 * each call reopens it, and Gvv only displays its two arguments.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SerialPort = System.IO.Ports.SerialPort;

namespace CyteRo
{
    public class WeighterDllClass : IWeighterDll
    {
        /// <summary>
        /// Shared by all calls; only PortName is ever set, so the library defaults for baud rate
        /// and framing apply.
        /// </summary>
        SerialPort serialPort1 = new SerialPort();

        public WeigtherStruct GetWeigthFromWeigther(string port)
        {

            var st1 = new WeigtherStruct();

            try
            {
                // PortName can only be changed while the port is closed, so it is set just before
                // opening.
                if (!serialPort1.IsOpen)
                {
                    serialPort1.PortName = port;
                    serialPort1.Open();
                }

                if (serialPort1.PortName.Trim() != "")
                {
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Write("w");

                        //Gets all data: reads while more arrives (up to 20 more reads; BytesToRead
                        // first, as Mono's ReadExisting waits when nothing is buffered); an empty
                        // reply is a failure
                        Thread.Sleep(150);
                        string chunk = serialPort1.ReadExisting();
                        st1.weigth = chunk;
                        // In the worst case the call sleeps 150 ms plus 20 × 150 ms, about 3.15
                        // seconds in total.
                        for (int n = 0; chunk != "" && n < 20; n++)
                        {
                            Thread.Sleep(150);
                            chunk = serialPort1.BytesToRead > 0 ? serialPort1.ReadExisting() : "";
                            st1.weigth += chunk;
                        }
                        st1.status = st1.weigth == "" ? 1 : 0;
                    }
                }
            }
            catch (System.IO.IOException ioex)
            {
                // Any text read before the exception stays in weigth, but status 1 marks the reply
                // as failed.
                MessageBox.Show(ioex.ToString());
                st1.status = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                st1.status = 1;
            }
            finally
            {
                // Closing here means the next call always starts with a closed port and can apply
                // a new port name.
                if (serialPort1.IsOpen) serialPort1.Close();
            }


            return st1;
        }


        public WeighterDllClass()
        {
        }



        /// <summary>
        /// Shows the two strings joined together in a message box and returns an empty struct.
        /// </summary>
        public WeigtherStruct Gvv(string data, string data2)
        {
            MessageBox.Show(data + data2);
            return new WeigtherStruct();
        }
    }
}
