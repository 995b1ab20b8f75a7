/*
 * Reads a weight from a scale on a serial port: each call opens the named port, sends "w", waits,
 * reads the reply text and closes the port again. Status 0 means a completed read, and 1 means an
 * exception, which is also shown in a message box.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace newDll
{
    public struct WeigtherStruct
    {
        public string weigth;
        public int status;
    }

    public interface IWeighterDll
    {
        WeigtherStruct GetWeigthFromWeigther(string port);

        WeigtherStruct Gvv(string data, string data2);
    }



    public class WeighterDllClass : IWeighterDll
    {
        private SerialPort serialPort1 = new SerialPort();

        public WeigtherStruct GetWeigthFromWeigther(string port)
        {
            WeigtherStruct _weigth = new WeigtherStruct();
            try
            {
                 if (!serialPort1.IsOpen )
                {
                    serialPort1.PortName = port;
                    serialPort1.Open();//-----------open port-----------
                }

                if (serialPort1.PortName.Trim() != "" && serialPort1.IsOpen )
                {
                    serialPort1.Write("w");
                    
                    // The code waits a fixed time instead of for a length or terminator, so
                    // ReadExisting returns only what arrived in these 150 ms, as raw text with no
                    // parsing.
                    System.Threading.Thread.Sleep(150);
                    _weigth.weigth = serialPort1.ReadExisting();
                    _weigth.status = 0;
                }
            }
            catch(IOException e)
            {
                MessageBox.Show(e.ToString());
                _weigth.status = 1;
            }
            catch (Exception se)
            {
                MessageBox.Show(se.ToString());
                _weigth.status = 1;
            }
            finally
            {
                // Closing in finally frees the port even after errors, so each call starts with
                // the port closed.
                if (serialPort1.IsOpen )
                    serialPort1.Close();//-----------close port-----------
            }
            return _weigth;
        }

        /// <summary>
        /// Shows the two arguments joined in a message box and returns a default struct.
        /// </summary>
        public WeigtherStruct Gvv(string data, string data2)
        {
            System.Windows.Forms.MessageBox.Show(data + data2);
            return new WeigtherStruct();
        }
    }


}
