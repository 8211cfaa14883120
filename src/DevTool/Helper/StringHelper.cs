/*
 * Splits a separator-delimited path into its folder part or its last segment.
 */
using System;
using UnityEngine;

namespace GALDETRO.DevTool.Helper{
public static class StringHelper {
    public static string ExtractFolderPath(string fileNamePath, char slash = '/'){
        var fileNameParts = fileNamePath.Split(slash);

        var folderPath = string.Empty;

        // Rejoins all segments but the last with the separator: "a/b/c.txt" gives "a/b", and a
        // path without a separator gives an empty string.
        for (var i = 0; i < fileNameParts.Length - 1; ++i){
            folderPath += fileNameParts[i] + (i == fileNameParts.Length - 2 ? string.Empty : slash.ToString());
        }

        return folderPath;
    }

    public static string ExtractFileName(string fileNamePath, bool includeExtension, char slash = '/'){
        var fileNameParts = fileNamePath.Split(slash);

        if (includeExtension){
            return fileNameParts[fileNameParts.Length - 1];
        } else{
            // Keeps only the text before the first dot: "c.tar.gz" gives "c".
            var fileNamePartsWithoutExtension = fileNameParts[fileNameParts.Length - 1].Split('.');

            return fileNamePartsWithoutExtension[0];
        }
    }
}}
