/*
 * Reads a weight from a scale over a serial port. It opens the named port if needed, sends "w",
 * collects the reply through timed reads, and closes the port before returning. Status 0 means
 * text was received. Status 1 means no text arrived or an error occurred; errors are also shown in
 * a message box.
 */
using System;

namespace BradaVan
{
    public class WeighterDllClass : IWeighterDll
    {
        System.IO.Ports.SerialPort serialPort1 = new System.IO.Ports.SerialPort();
        public WeigtherStruct GetWeigthFromWeigther(String port)
        {
            WeigtherStruct t;
            t = new WeigtherStruct();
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
                    // The 150 ms pause gives the scale time to reply before the first read.
                    System.Threading.Thread.Sleep(150);
                    string chunk = serialPort1.ReadExisting();
                    t.weigth = chunk;
                    // Keeps reading while the previous chunk was non-empty, for up to 20 more
                    // reads of 150 ms each. For example, a reply split over two chunks ends when
                    // the third read comes back empty.
                    for (int n = 0; chunk != "" && n < 20; n++)
                    {
                        System.Threading.Thread.Sleep(150);
                        chunk = serialPort1.ReadExisting();
                        t.weigth += chunk;
                    }
                    t.status = t.weigth == "" ? 1 : 0;
                }
            }
            catch (System.IO.IOException e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                t.status = 1;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString());
                t.status = 1;
            }
            finally
            {
                // Runs on success and on error, so the port never stays open between calls.
                if(serialPort1.IsOpen)
                    serialPort1.Close();
            }
            return t;
        }

        /// <summary>
        /// Only shows the two strings joined in a message box, then returns an empty struct.
        /// </summary>
        public WeigtherStruct Gvv(String data, String data2)
        {
            System.Windows.Forms.MessageBox.Show(data + data2);
            return new WeigtherStruct();
        }
    }
}
