/*
 * Keeps an ordered list of search locations, each a folder or a .bpk/.zip archive, and finds a
 * requested file by searching them from the last-added back to the first. A found file comes back
 * as an in-memory stream positioned at its start. Save and Load store the list as one path per
 * line and ignore any exception. Load appends to the current list rather than replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using ICSharpCode.SharpZipLib.Zip;

public static class BPKManager
{
    /// <summary>
    /// Later entries take priority in GetFile(string). Being a BindingList, it can serve directly
    /// as a data source for the UI.
    /// </summary>
    public static BindingList<string> LoadedBPKs = new BindingList<string>();

    public static void Save(string filename)
    {
        try
        {
            using (TextWriter file = new StreamWriter(filename))
            {
                foreach(string bpk in LoadedBPKs)
                    file.WriteLine(bpk);
            }
        }
        catch(Exception) { }
    }

    public static void Load(string filename)
    {
        try
        {
            using (TextReader file = new StreamReader(filename))
            {
                string bpk;
                // Every line is appended, blank ones included, so loading the same file twice
                // duplicates the entries.
                while ((bpk = file.ReadLine()) != null)
                    LoadedBPKs.Add(bpk);
            }
        }
        catch(Exception) { }
    }

    public static Stream GetFile(string bpk, string filename)
    {
        // Any extension other than .bpk or .zip, in any case, means a folder: "data.ZIP" opens as
        // an archive, "C:\assets" as a folder.
        string ext = Path.GetExtension(bpk).ToLower();

        //Get file from folder
        if(ext == null || ext.Length == 0 || (ext != ".bpk" && ext != ".zip"))
        {
            // Adds a separator so that "C:\assets" plus "a.txt" becomes "C:\assets/a.txt".
            if(!(bpk.EndsWith("/") || bpk.EndsWith("\\")))
                bpk += "/";

            try
            {
                // Any failure to open gives null, so the caller can move on to the next entry.
                using (Stream file = new FileStream(bpk + filename, FileMode.Open))
                {
                    // The contents are copied so the returned stream outlives the closed file.
                    MemoryStream stream = new MemoryStream((int)file.Length);
                    file.CopyTo(stream);
                    stream.Position = 0;
                    return stream;
                }
            }
            catch(Exception) { return null; }
        }
        //Get file from zip
        else
        {
            // Unlike the folder branch, errors while opening the archive are not caught here.
            using (ZipFile file = new ZipFile(bpk))
            {
                ZipEntry entry = file.GetEntry(filename);
                if(entry == null)
                    return null;

                Stream input = file.GetInputStream(entry);
                // The entry is copied out before the ZipFile is disposed at the end of this block.
                MemoryStream stream = new MemoryStream((int)entry.Size);
                input.CopyTo(stream);
                stream.Position = 0;

                return stream;
            }
        }
    }

    public static Stream GetFile(string filename)
    {
        // Searches from newest to oldest, so the last-added entry holding the file wins, and null
        // means no entry has it.
        for(int i = LoadedBPKs.Count - 1; i >= 0; i--)
        {
            Stream file = GetFile(LoadedBPKs[i], filename);
            if(file != null)
                return file;
        }

        return null;
    }

    public static string FindLastPath()
    {
        // Returns the most recently added folder entry, skipping archives, or null if there is
        // none.
        for(int i = LoadedBPKs.Count - 1; i >= 0; i--)
        {
            string bpk = LoadedBPKs[i];
            string ext = Path.GetExtension(bpk).ToLower();

            //A folder, not a package
            if(ext == null || ext.Length == 0 || (ext != ".bpk" && ext != ".zip"))
                return bpk;
        }

        return null;
    }
}
