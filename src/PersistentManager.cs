/*
 * Saves the ShipHealthManager singleton as XML in the app's persistent data folder and reads it
 * back, copying only shields and lives onto the live instance. Load returns default(T), which is
 * null for a class, when the file is absent, and LoadShipHealthManager then restores nothing.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public static class PersistentManager
{

    public static void SaveShipHealthManager()
    {
        PersistentManager.Save(ShipHealthManager.instance, "/savedShipHealthManager.gd");
    }

    public static void LoadShipHealthManager()
    {
        // Only shields and lives are restored; the dead and void states belong to the ship's
        // current flight.
        var manager = PersistentManager.Load<ShipHealthManager>("/savedShipHealthManager.gd");
        if (manager != null)
        {
            ShipHealthManager.instance.shields = manager.shields;
            ShipHealthManager.instance.lifes = manager.lifes;
        }
    }

    private static void Save(object objToSave, string fileName)
    {
        // The runtime type is used so the object's own type is serialized; a null object falls
        // back to typeof(object).
        XmlSerializer serializer = new XmlSerializer(objToSave != null ? objToSave.GetType() : typeof(object));
        FileStream file = File.Create(Application.persistentDataPath + fileName);

        serializer.Serialize(file, objToSave);
        file.Close();
    }

    private static T Load<T>(string fileName)
    {

        if (File.Exists(Application.persistentDataPath + fileName))
        {

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream file = File.Open(Application.persistentDataPath + fileName, FileMode.Open);
            XmlReaderSettings settings = new XmlReaderSettings();
            // With no resolver, the reader fetches no external resources referenced by the file.
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(file, settings);
            try
            {
                return (T)serializer.Deserialize(reader);
            }
            finally
            {
                // Closing in finally releases the file even when Deserialize throws on a malformed
                // file; the exception still propagates.
                reader.Close();
                file.Close();
            }

        }

        return default(T);
    }
}
