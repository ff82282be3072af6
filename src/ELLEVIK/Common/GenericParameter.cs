/*
 * Declares an empty serializable class and an empty enum.
 */
using System;

namespace ELLEVIK.Common
{
    [Serializable]
    public class GenericParameter
    {
    }

    public enum MediaServerType
    {
    }
}
