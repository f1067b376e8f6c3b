/*
 * Marks enum fields; the attribute carries no data of its own.
 */
using System;

namespace IrisPda.Data.Enums
{
    [AttributeUsage(AttributeTargets.Field)]
    public class PublicMarkerAttribute : System.Attribute
    {
    }
}
