using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections;
using System.Xml;//gérer les filtres xml

namespace PostcardMaker
{
    /// <summary>
    /// Classe pour la gestion des images ,
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// structure dans laquelle on range les infos représentatives d'une carte (utile pour l'accés au flux continu , à voir plus tard ...
        /// </summary>
        public struct Card
        {
            /// <summary>
            /// Card is a struct, so assigning it copies the fields, but Background, CurrentSel and
            /// ObjList are references, so both copies still share the same bitmaps and the same
            /// list.
            /// </summary>
            public Bitmap Background;// le dessin de la carte (peut être animé)
            public Bitmap CurrentSel;// l'objet en cours de sélection
            public int XCur;//on rappelle la position ddu curseur de l'objet "objet" par rapport au coin sup gauche de l'objet
            public int YCur;
            public ArrayList ObjList;// la liste des objets de la carte
            public Color BColor;//la couleur de fond de la carte
        }

        //State pour les undo redo
        public class UndoRedo
        {
            /// <summary>
            /// The bitmaps are stored as references, not copied, so drawing on them later also
            /// changes this saved state.
            /// </summary>
            public UndoRedo(Bitmap b,Bitmap b2,Color c,string o,Bitmap cu,int x,int y)
            {
                _back=b;
                _Background=b2;
                _BColor=c;
                _order=o;
                _Cur=cu;
                _x=x;
                _y=y;
            }
            public Bitmap _back ;
            public Card _card;
            public Bitmap _Background ;
            public Color _BColor;
            public string _order;
            public Bitmap _Cur;
            public int _x;
            public int _y;
        }
    }
}
