/*
 * SaveSendMail builds a "mail" XML element carrying send, cc, title and attach as attributes, then
 * renders it to a local string. A null argument makes the XAttribute constructor throw.
 */
using System.Xml.Linq;

namespace Wellazo.Exams.Dratetra.Scores
{
    public class WebAnswer
    {
        public void SaveSendMail(string send, string cc, string title, string attach)
        {          
          var xml=  new XElement("mail",
              new XAttribute("send",send),
              new XAttribute("cc",cc),
              new XAttribute("title",title),
              new XAttribute("attach",attach)
              );

          var s = xml.ToString();
        }
    }
}
