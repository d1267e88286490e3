/*
 * Bit-flag partner kinds, where zero means no kind and values combine bitwise.
 */
using System;

namespace DordaNia.Entities.Enums
{
    [Flags]
    public enum PartnerType
    {
        None = 0,
        BackOffice = 1
    }
}
