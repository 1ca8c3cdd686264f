/*
 * Keeps three counters, loads, l and r, and stores them in save.dat under the persistent data path
 * as three 32-bit integers in that order. Start zeroes the counters, loads the file, and hides
 * three voice objects when loads is zero, which is also the case when no file exists. ResetSave
 * zeroes the counters, hides the same objects and writes the file.
 */
using UnityEngine;
using System.IO;

public class SaveManager : MonoBehaviour
{
    public int loads;
    public int l;
    public int r;
    // Start is called before the first frame update
    void Start()
    {
        loads = 0;
        r = 0;
        l = 0;
        LoadFile();
        if (loads == 0)
        {
            GameObject.Find("bathroomvoice").SetActive(false);
            GameObject.Find("toiletvoicetouch").SetActive(false);
            GameObject.Find("toiletvoicepress").SetActive(false);
        }
    }

    public void ResetSave()
    {
        Debug.Log("RESETTT");
        loads = 0;
        r = 0;
        l = 0;
        // Find skips inactive objects, so ones hidden at Start or by an earlier reset are passed over.
        GameObject.Find("bathroomvoice")?.SetActive(false);
        GameObject.Find("toiletvoicetouch")?.SetActive(false);
        GameObject.Find("toiletvoicepress")?.SetActive(false);
        SaveFile();
    }


    public void SaveFile() {
        string savePath = Application.persistentDataPath + "/save.dat";
        FileStream outStream;
        if(File.Exists(savePath)) {
            // Each save writes exactly 12 bytes, so opening the existing file without truncating
            // still overwrites all of the previous content.
            outStream = File.OpenWrite(savePath);
        } else {
            outStream = File.Create(savePath);
        }
        GameData outData = new GameData(loads, l, r);

        BinaryWriter writer = new BinaryWriter(outStream);
        writer.Write(outData.loads);
        writer.Write(outData.l);
        writer.Write(outData.r);
        writer.Flush();
        outStream.Close();
    }

    public void LoadFile() {
        string savePath = Application.persistentDataPath + "/save.dat";
        Debug.Log(savePath);
        FileStream inStream;
        if(File.Exists(savePath)) {
            inStream = File.OpenRead(savePath);
        } else {
            Debug.LogError("File not found");
            // With no file, the counters keep the values they held before the call.
            return;
        }
        BinaryReader reader = new BinaryReader(inStream);
        // Reads must follow the write order loads, l, r, and a file shorter than 12 bytes makes
        // ReadInt32 throw.
        int savedLoads = reader.ReadInt32();
        int savedL = reader.ReadInt32();
        int savedR = reader.ReadInt32();
        GameData data = new GameData(savedLoads, savedL, savedR);
        inStream.Close();
        loads = data.loads;
        r = data.r;
        l = data.l;
        Debug.Log(loads);
        Debug.Log(r);
        Debug.Log(l);
    }

}
