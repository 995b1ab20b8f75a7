namespace ArchivingIntegrationDll.ImportAndExport
{
    /// <summary>
    /// Define type of Document object.
    /// </summary>
    internal enum DocTypes
    {
        /// <summary>
        /// Values are compared by position, so inserting a member in the middle shifts every later
        /// one.
        /// </summary>
        File,       //Document Represents a file
        Attachment, //Document Represents an Attachment
        Custom
    }

    /// <summary>
    /// defines official types: Word,Excel,PDF
    /// </summary>
    internal enum Files
    {
        Office,//Word,Excel
        PDF,
        Image
    }
    /// <summary>
    /// defines types of File Attachment.
    /// </summary>
    internal enum FileAttType
    {
        Office,//Word,Excel,OpenOffice,PowerPoint...
        PDF,
        Image,
        /// <summary>
        /// Custom attachments are stored but the code offers no viewer for them.
        /// </summary>
        Custom,//cannot be viewed.
        Audio,
        Video
    }
    /// <summary>
    /// Define mode of insert New Document version.
    /// </summary>
    internal enum NewVersionMode
    {
        Change,     //change existing document
        AddPages,   //add pages to existing document
        /// <summary>
        /// Delete hides the document rather than removing it completely.
        /// </summary>
        Delete      //delete existing document (not completely)
    }
    /// <summary>
    /// define modes that can used  to Import file(Pdf,image) to document(document,attachment).
    /// </summary>
    internal enum insertMode
    {
        /// <summary>
        /// Document imports the whole PDF or image as the document itself; Attachment keeps it
        /// beside an existing document.
        /// </summary>
        Document,   //Entire Pdf or image file
        Attachment, //pdf or image as attachment.
        NewDoc = Document, AddNewInCurrentTree = Document, Doc = Document, Main = Document, scan = Document, // other names of Document
        Scan = 2 // scanning: never assigned
    }

}
