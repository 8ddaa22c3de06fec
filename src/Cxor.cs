/*
 * Masks stored numbers by XOR with fixed keys, so a value held in memory differs from the one in
 * use. XOR undoes itself, so SetVal and GetVal of one type do the same thing, and SetVal followed
 * by GetVal gives back the input. The float versions XOR the float's four bytes as a UInt32 and
 * read the result back as a float.
 */
using UnityEngine;
using System;
using System.IO;


public class Cxor
{

    /// <summary>
    /// this is the secret key.
    /// </summary>
    static UInt32 secretKey1 = 2863316530u;   
 
    static int secretKey3 = 1431665765;   


    //int获取
    public static int GetVal( int theVal )
    {
        // Works on all 32 bits, so a negative input gives a valid result too.
        return theVal ^ secretKey3;
    }

    //int设置
    public static int SetVal( int theVal )
    {
        return theVal ^ secretKey3;
    }


    /// <summary>
    /// setter and getter
    /// </summary>

    //float设置
    public static float SetVal( float theVal )
    {
        // The writer and reader share one stream, so the position is reset to 0 before each read
        // and before the overwrite; without this, the reads would start past the written bytes.
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter memoryWriter = new BinaryWriter(memoryStream))
            {
                using (BinaryReader memoryReader = new BinaryReader(memoryStream))
                {
                    memoryWriter.Write(theVal);
                    memoryReader.BaseStream.Position = 0;
                    UInt32 bitwiseVal = memoryReader.ReadUInt32();
                    bitwiseVal = bitwiseVal ^ secretKey1;
                    memoryWriter.BaseStream.Position = 0;
                    memoryWriter.Write(bitwiseVal);
                    memoryReader.BaseStream.Position = 0;
                    float newFloat =  memoryReader.ReadSingle();   
                    return newFloat;
                }
            }
        }
    }

    //float获取
    public static float GetVal( float theVal )
    {
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (BinaryWriter memoryWriter = new BinaryWriter(memoryStream))
            {
                using (BinaryReader memoryReader = new BinaryReader(memoryStream))
                {
                    memoryWriter.Write( theVal );
                    memoryReader.BaseStream.Position = 0;
                    UInt32 bitwiseVal = memoryReader.ReadUInt32();
                    bitwiseVal = bitwiseVal ^ secretKey1;
                    memoryWriter.BaseStream.Position = 0;
                    memoryWriter.Write( bitwiseVal );
                    memoryReader.BaseStream.Position = 0;
                    float newFloat = memoryReader.ReadSingle();
                    return newFloat;
                }
            }
        }
    }
}
