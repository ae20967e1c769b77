/*
 * Records one entry of a packed file: its name, the byte offset to seek to and its length in
 * bytes, all fixed at construction. A reader seeks to SeekPos and then reads FileLen bytes.
 */
namespace TelsaVik {
public class FileObj
{
    private string cStrFileName;
    private int iSeekPos;
    private int iFileLen;

    public FileObj(string pStrFileName, int piSeekPos, int piFileLen)
    {
        cStrFileName = pStrFileName;
        iSeekPos = piSeekPos;
        iFileLen = piFileLen;
    }

    public string FileName
    {
        get { return cStrFileName; }
    }

    public int SeekPos
    {
        get { return iSeekPos; }
    }

    public int FileLen {
        get { return iFileLen; }
    }

    public override string ToString()
    {
        return cStrFileName + ", " + iSeekPos + ", " + iFileLen;
    }
}
}
