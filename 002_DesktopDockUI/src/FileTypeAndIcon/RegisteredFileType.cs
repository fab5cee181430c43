namespace FileTypeAndIcon
{
    public class RegisteredFileType
    {
    }
}

namespace FileTypeAndIcon.Thumbnail
{
}
