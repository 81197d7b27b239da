#!/bin/sh
# Registers the Excel stand-in (stubs/Microsoft.Office.Interop.Excel) as Excel 12, the way an
# installer would: HKCR\Excel.Application\CurVer = Excel.Application.12 in Mono's registry.
csharp -e 'Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Excel.Application\\CurVer").SetValue("", "Excel.Application.12");'
