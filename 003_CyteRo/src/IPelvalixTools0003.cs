/*
 * A tools interface returning ParamStruct for processor ID, printer names, default printer and
 * Word templates.
 */
using System.Management;


namespace CyteRo
{
    public interface IPelvalixTools0003
    {
        ParamStruct GetProcessorID();
        ParamStruct GetPrintersNames();
        ParamStruct GetDefaultPrinterName();
        ParamStruct ReplaceMSWordTemplate(string Param);
    }

  

}
