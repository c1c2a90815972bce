// Stand-in for the enums of the ComponentOne C1Input library (no package registry serves
// ComponentOne). Only the names the program's designers use; the numbers are this stand-in's own.
using System;

namespace C1.Win.C1Input
{
    public enum PostValidationTypeEnum
    {
        PostValidatingEvent,
        UserValidation,
        RegularExpression,
        List,
        ValuesAndIntervals
    }

    public enum PreValidationTypeEnum
    {
        Wildcards,
        EditMapValidation,
        RegularExpression,
        List,
        ExactList
    }

    [Flags]
    public enum PreValidationInheritFlags
    {
        CaseSensitive = 1,
        TrimStart = 2,
        TrimEnd = 4,
        FromLookup = 8,
        FromMask = 16,
        FromDisplayFormat = 32,
        Recursive = 64,
        CharacterCasing = 128,
        ImeMode = 256,
        FormatMask = 512,
        EditMask = 1024,
        DisplayFormat = 2048,
        MaxLength = 4096,
        ErrorMessage = 8192
    }

    public enum FormatTypeEnum
    {
        CustomFormat,
        ShortDate
    }

    [Flags]
    public enum DropDownControlButtonFlags
    {
        None = 0,
        DropDown = 1,
        DropDownList = 2
    }
}
