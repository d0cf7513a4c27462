using System;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// A native wide string in unmanaged memory: its characters and their count.
    /// </summary>
    internal unsafe struct NativeBuffer
    {
        public char* chars;
        public ulong length;
    }

    /// <summary>
    /// The native list of open databases: an array of entry addresses that grows as entries come.
    /// </summary>
    internal unsafe struct kp
    {
        public void** entries;
        public uint count;
        public uint capacity;
    }
}

/// <summary>
/// One open database in unmanaged memory.
/// </summary>
internal unsafe struct yyDatabase
{
    public std.NativeBuffer* path;
}

internal unsafe partial class Module1
{
    internal static std.NativeBuffer* CreateNativeBuffer(string text)
    {
        std.NativeBuffer* buffer = (std.NativeBuffer*)Marshal.AllocHGlobal(sizeof(std.NativeBuffer));
        buffer->length = (ulong)text.Length;
        buffer->chars = (char*)Marshal.AllocHGlobal((text.Length + 1) * sizeof(char));
        for (int i = 0; i < text.Length; i++)
        {
            buffer->chars[i] = text[i];
        }
        buffer->chars[text.Length] = '\0';
        return buffer;
    }

    internal static char* cvv(std.NativeBuffer* buffer)
    {
        return buffer->chars;
    }

    internal static ulong cvw(std.NativeBuffer* buffer)
    {
        return buffer->length;
    }

    /// <summary>
    /// Frees the characters; flag 1 also frees the struct itself.
    /// </summary>
    internal static void DestroyNativeBuffer(std.NativeBuffer* buffer, int flag)
    {
        Marshal.FreeHGlobal((IntPtr)buffer->chars);
        buffer->chars = null;
        buffer->length = 0;
        if (flag == 1)
        {
            Marshal.FreeHGlobal((IntPtr)buffer);
        }
    }

    internal static std.kp* CreateKp()
    {
        std.kp* list = (std.kp*)Marshal.AllocHGlobal(sizeof(std.kp));
        list->count = 0;
        list->capacity = 4;
        list->entries = (void**)Marshal.AllocHGlobal(sizeof(void*) * 4);
        return list;
    }

    /// <summary>
    /// The number of entries; a list that was never created has none.
    /// </summary>
    internal static uint dbo(std.kp* list)
    {
        return list == null ? 0u : list->count;
    }

    internal static void** dbp(std.kp* list, uint n)
    {
        return &list->entries[n];
    }

    internal static void KpAppend(std.kp* list, void* entry)
    {
        if (list->count == list->capacity)
        {
            list->capacity *= 2;
            list->entries = (void**)Marshal.ReAllocHGlobal((IntPtr)list->entries, (IntPtr)(sizeof(void*) * list->capacity));
        }
        list->entries[list->count++] = entry;
    }

    internal static void KpRemove(std.kp* list, void* entry)
    {
        for (uint n = 0; n < list->count; ++n)
        {
            if (list->entries[n] == entry)
            {
                for (uint i = n + 1; i < list->count; ++i)
                {
                    list->entries[i - 1] = list->entries[i];
                }
                --list->count;
                return;
            }
        }
    }

    /// <summary>
    /// Frees the entry array, not the entries; flag 1 also frees the struct itself.
    /// </summary>
    internal static void DestroyKp(std.kp* list, int flag)
    {
        Marshal.FreeHGlobal((IntPtr)list->entries);
        list->entries = null;
        list->count = 0;
        if (flag == 1)
        {
            Marshal.FreeHGlobal((IntPtr)list);
        }
    }

    internal static yyDatabase* CreateYyDatabase(string file)
    {
        yyDatabase* database = (yyDatabase*)Marshal.AllocHGlobal(sizeof(yyDatabase));
        database->path = CreateNativeBuffer(file);
        return database;
    }

    /// <summary>
    /// Frees the database's path; flag 1 also frees the struct itself.
    /// </summary>
    internal static void DestroyYyDatabase(yyDatabase* database, int flag)
    {
        DestroyNativeBuffer(database->path, 1);
        database->path = null;
        if (flag == 1)
        {
            Marshal.FreeHGlobal((IntPtr)database);
        }
    }
}
