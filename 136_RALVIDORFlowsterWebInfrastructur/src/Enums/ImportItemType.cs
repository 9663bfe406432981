/*
 * Kinds of item being imported. Values start at 1, so a default value of 0 matches no member.
 */
using System;

namespace RALVIDOR.Flowster.Web.Infrastructure.Enums
{
    public enum ImportItemType
    {
        Folder = 1,
        Script = 2,
        Version = 3
    }
}
