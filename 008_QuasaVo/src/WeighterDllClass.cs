/*
 * Reads a weight from a scale over a serial port by sending a "w" request and collecting the reply
 * text. The single SerialPort field is opened with the requested port name and closed again in the
 * finally block. Each call therefore starts from a closed port and can name a different one.
 * Status 0 marks a non-empty reply, and 1 marks an empty reply or any exception, which is also
 * shown in a message box.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace QuasaVo
{
    public class WeighterDllClass:IWeighterDll
    {
        /// <summary>
        /// No port settings are changed here, so SerialPort defaults apply: 9600 baud, 8 data bits,
        /// no parity and one stop bit.
        /// </summary>
        SerialPort serialPort1 = new SerialPort();

        public WeigtherStruct GetWeigthFromWeigther(string port)
        {
            WeigtherStruct _get = new WeigtherStruct();
            try
            {
                if (!serialPort1.IsOpen)
                {
                    serialPort1.PortName = port;
                    serialPort1.Open();
                }
                if (serialPort1.PortName.Trim() != "" && serialPort1.IsOpen)
                {
                    serialPort1.Write("w");
                    // Gives the scale 150 ms to answer the "w" request, then keeps reading while
                    // more data arrives (up to 20 more reads). An empty reply is reported as a failure.
                    Thread.Sleep(150);
                    string chunk = serialPort1.ReadExisting();
                    _get.weigth = chunk;
                    // Example: chunks "12.", "5kg" and then "" give weigth "12.5kg" after three
                    // reads. A call makes at most 21 reads and sleeps about 3.15 s in total.
                    for (int n = 0; chunk != "" && n < 20; n++)
                    {
                        Thread.Sleep(150);
                        chunk = serialPort1.ReadExisting();
                        _get.weigth += chunk;
                    }
                    _get.status = 0;
                    if (_get.weigth == "")
                    {
                        _get.status = 1;
                    }
                }

                return _get;
            }
            catch (System.IO.IOException y)
            {
                MessageBox.Show(y.ToString());
                _get.status = 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                _get.status = 1;
            }
            finally
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            return _get;

            }
        /// <summary>
        /// Shows data and data2 joined in a message box and returns a new WeigtherStruct with no
        /// fields set here.
        /// </summary>
        public WeigtherStruct Gvv(string data,string data2){
            MessageBox.Show(data+data2);
            return new WeigtherStruct ();
        }

    }
}
