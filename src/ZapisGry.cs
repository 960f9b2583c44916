using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.EventSystems;

/// <summary>
/// Persistent singleton holding the session state and the settings, best score and unlocked level
/// that go to pS16.xml.
/// </summary>
public class ZapisGry : MonoBehaviour
{
    public static ZapisGry zapisGry; 
    public int punkty;
    public int punkty1;
    public int punkty2;
    public int punkty3;
    public int punktyNieto;
    public int punktyPtak;
    public int rekord;
    public bool muzaJest;
    public bool dzwiekJest;
    public int poziom;
    public bool koniec;

    void Awake()
    {
        // The first instance survives scene loads; any later copy from a reloaded scene is
        // destroyed so only one set of counters exists.
        if (zapisGry == null)
        {
            DontDestroyOnLoad(gameObject);
            zapisGry = this;
        }
        else if (zapisGry != this)
        {
            Destroy(gameObject);
        }

        // Defaults apply when no save file exists; LoadFromFile overwrites them otherwise.
        muzaJest = true;
        dzwiekJest = true;
        poziom = 1;       // domyślnie pierwsza mapa odblokowana
        LoadFromFile();
    }

    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    public void SaveToFile()
    {
        // Only rekord, muzaJest, dzwiekJest and poziom are written; the punkty counters and koniec
        // stay in memory only.
        XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

        // FileMode.Create truncates any existing file, so each save fully replaces the previous
        // one.
        FileStream stream = new FileStream(Application.persistentDataPath + "/pS16.xml", FileMode.Create);

        SaveData newPfs = new SaveData();
        newPfs.muzaJest = muzaJest;
        newPfs.dzwiekJest = dzwiekJest;
        newPfs.rekord = rekord;
        newPfs.poziom = poziom;
        serializer.Serialize(stream, newPfs);
        stream.Close();
    }

    public void LoadFromFile()
    {
        // przypisanie wartości do zmiennych  
        //  jeśli plik istnieje
        if (File.Exists(Application.persistentDataPath + "/pS16.xml"))
        {
            // tworzenie obiektu, który przechrowa dane z pliku
            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));

            // otwarcie pliku
            FileStream stream = new FileStream(Application.persistentDataPath + "/pS16.xml", FileMode.Open);
            // DTDs are refused and no external resolver is set, so the save file cannot pull in
            // outside entities while being read.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(stream, settings);

            // zapisz do obiektu SaveData - wartości zmiennych z pliku
            SaveData newPfs;
            try
            {
                newPfs = serializer.Deserialize(reader) as SaveData;
            }
            finally
            {
                // The reader is closed before the stream it wraps, also when the file can't be read.
                reader.Close();
                stream.Close();
            }

            // przypisz wartości zmiennych z pliku do aktualnych zmiennych
            muzaJest = newPfs.muzaJest;
            dzwiekJest = newPfs.dzwiekJest;
            rekord = newPfs.rekord;
            poziom = newPfs.poziom;
        }
    }

}

/// <summary>
/// The root element name must stay the same or existing save files will no longer deserialize.
/// </summary>
[XmlRoot("MonsterCollection")]
public class SaveData
{
    // z poniższych zmiennych korzystamy w skryptach gry
    public int rekord;
    public bool muzaJest;
    public bool dzwiekJest;
    public int poziom;
}
