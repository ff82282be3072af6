namespace ELLEVIK.Common
{
    public class GenericParameter
    {
    }

    public enum MediaServerType
    {
    }
}
