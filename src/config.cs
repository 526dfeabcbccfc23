using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Launcher
{
    /// <summary>
    /// Settings read from config.xml beside the executable, one game element a game.
    /// </summary>
    public class config
    {
        public List<Game> GameInfo = new List<Game>();
        // Local client folder, set by btnDownload_Click; ends in a separator.
        public string downloadPath;

        public void InitializeApplication()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(path, "config.xml"));

            foreach (XmlElement e in doc.DocumentElement.SelectNodes("game"))
            {
                Game g = new Game();
                g.title = e.GetAttribute("title");
                g.genre = e.GetAttribute("genre");
                g.description = e.SelectSingleNode("description").InnerText;
                g.clientVersion = e.GetAttribute("clientVersion");
                g.downloadPath = e.GetAttribute("downloadPath");
                g.bgImage = Image.FromFile(Path.Combine(path, e.GetAttribute("bgImage")));
                g.iconImage = Image.FromFile(Path.Combine(path, e.GetAttribute("iconImage")));

                XmlNodeList files = e.SelectNodes("file");
                g.fileNames = new string[files.Count];
                g.fileSize = new string[files.Count];
                for (int i = 0; i < files.Count; i++)
                {
                    g.fileNames[i] = ((XmlElement)files[i]).GetAttribute("name");
                    g.fileSize[i] = ((XmlElement)files[i]).GetAttribute("size");
                }
                GameInfo.Add(g);
            }
        }
    }

    public class Game
    {
        public string title;
        public string genre;
        public string description;
        public string clientVersion;
        // Base URL that each file name is appended to; ends in '/'.
        public string downloadPath;
        public Image bgImage;
        public Image iconImage;
        public string[] fileNames;
        // Sizes in bytes, in step with fileNames.
        public string[] fileSize;
    }
}
