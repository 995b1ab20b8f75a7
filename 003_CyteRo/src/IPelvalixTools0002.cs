

/*
 * Declares a second tools interface for editing a company name, converting images to PDF in two
 * variants and adding favorites, each returning ParamStruct.
 */
namespace CyteRo
{
    public interface IPelvalixTools0002
    {
        ParamStruct ModifyCompanyName(string filePath,string name);
        ParamStruct ImgToPdfSpire(string src, string destinaton, int len, bool openExe, int ForArchive, bool PrintDirect, int Orient);
        ParamStruct ImgToPdfNew(string src, string destinaton, int len, bool openExe);
        ParamStruct AddToFavorite(string filePath,string ID, string name);
        
    }

  

}
