/*
 * Sets up the form's starting state in one fixed sequence. It checks a web page for a newer
 * version number and prepares the undo lists, a blank screen buffer, event hooks, image filters
 * and both card entries. It then fills a 148-by-4 table of interface strings and applies a
 * language chosen from the system culture. Next it connects the first webcam that the filters
 * object reports, and asks through the Choice dialog whether the card is a printed postcard or an
 * ecard. After that dialog closes, the language is applied again from LanguageIndex. Network and
 * device failures are caught, so the window still opens: the version check fails silently, while
 * webcam and dialog errors are shown in message boxes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Reflection;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

// pour webcam
using DirectX.Capture;

//
using System.Net.Sockets;

using Facebook;
using Newtonsoft.Json;

namespace PostcardMaker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // IS THIS PROGRAM IS A DEMO VERSION ?
        private bool IS_DEMO = true;

        /// <summary>
        /// The Choice dialog at the end of the constructor sets this: Yes keeps 1 and No sets 2.
        /// Any other result, such as closing the dialog, leaves the initial 1 in place.
        /// </summary>
        public int EcardOrPostcard = 1; // 1 => PostCard, 2 => Ecard

        /// <summary>
        /// Two cursors, one for each list in _UndoRedo. Both start at -1, which is below every
        /// valid list position, so at start neither one refers to an entry.
        /// </summary>
        int[] UndoRedoInd = new int[2] { -1, -1 };

        /// <summary>
        /// Two card records, one per index. The constructor gives each its own empty object list
        /// and a white background colour before load_background is called.
        /// </summary>
        Card[] ECard = new Card[2];

        string CurrentSave = "";

        /// <summary>
        /// Starts at -1, which lies outside every list index.
        /// </summary>
        int BackgroundNum = -1;

        /// <summary>
        /// The constructor fills both slots with new empty lists; until then both are null.
        /// </summary>
        ArrayList[] _UndoRedo = new ArrayList[2];

        /// <summary>
        /// Button1 is an untyped ArrayList, while Button2 to Button4 hold images. All of them start
        /// empty.
        /// </summary>
        ArrayList Button1 = new ArrayList();
        List<Image> Button4 = new List<Image>();
        List<Image> Button2 = new List<Image>();
        List<Image> Button3 = new List<Image>();
        ArrayList CountDown = new ArrayList();
        ArrayList List_Background = new ArrayList();
        ArrayList List_Separator = new ArrayList();

        Bitmap[] Bg = new Bitmap[2];

        List<Image> List_Object = new List<Image>();
        List<Image> List_ObjectThumb = new List<Image>();

        /// <summary>
        /// Fifteen category lists of full-size images. Each one is paired by name with a list in
        /// the Thumb group further down, and all of them start empty.
        /// </summary>
        List<Image> BijouxObjectSource = new List<Image>();
        List<Image> AnniversaireObjectSource = new List<Image>();
        List<Image> NoelObjectSource = new List<Image>();
        List<Image> HalloweenObjectSource = new List<Image>();
        List<Image> MusicObjectSource = new List<Image>();
        List<Image> DiversObjectSource = new List<Image>();
        List<Image> AnimalObjectSource = new List<Image>();
        List<Image> ChapeauObjectSource = new List<Image>();
        List<Image> AllObjectSource = new List<Image>();
        List<Image> CoeurObjectSource = new List<Image>();
        List<Image> HairObjectSource = new List<Image>();
        List<Image> TatouageObjectSource = new List<Image>();
        List<Image> YeuxObjectSource = new List<Image>();
        List<Image> BoucheObjectSource = new List<Image>();
        List<Image> LunetteObjectSource = new List<Image>();


        /// <summary>
        /// Thumbnail lists with the same fifteen category names, in the same order as the source
        /// lists above.
        /// </summary>
        List<Image> BijouxObjectSourceThumb = new List<Image>();
        List<Image> AnniversaireObjectSourceThumb = new List<Image>();
        List<Image> NoelObjectSourceThumb = new List<Image>();
        List<Image> HalloweenObjectSourceThumb = new List<Image>();
        List<Image> MusicObjectSourceThumb = new List<Image>();
        List<Image> DiversObjectSourceThumb = new List<Image>();
        List<Image> AnimalObjectSourceThumb = new List<Image>();
        List<Image> ChapeauObjectSourceThumb = new List<Image>();
        List<Image> AllObjectSourceThumb = new List<Image>();
        List<Image> CoeurObjectSourceThumb = new List<Image>();
        List<Image> HairObjectSourceThumb = new List<Image>();
        List<Image> TatouageObjectSourceThumb = new List<Image>();
        List<Image> YeuxObjectSourceThumb = new List<Image>();
        List<Image> BoucheObjectSourceThumb = new List<Image>();
        List<Image> LunetteObjectSourceThumb = new List<Image>();


        int Clock = -1;


        /// <summary>
        /// The order of steps in this constructor matters. InitializeComponent creates the controls
        /// that later steps hook or enable. The string table is filled before any language handler
        /// is first called. The Choice dialog comes last, after the webcam and its menus have been
        /// set up.
        /// </summary>
        public Form1()
        {

            // Has to come first: ScreenBox, PhotoTimer, Start, radioButton2 and the menu items are
            // all used below, after this call.
            InitializeComponent();

            // CultureInfo.ToString returns the culture name, such as "fr-FR" or "ja-JP". The
            // substring tests after the string table choose the first language from this value.
            Language = System.Globalization.CultureInfo.CurrentCulture.ToString();

            // compare version number with the one on the site

            try
            {
                string version_number = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // A blocking HTTP request made while the form is still being constructed. Any
                // failure here or in the steps that follow, such as no network, goes to the empty
                // catch, and start-up carries on as if the versions matched.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://www.cardsite.example/version.html");
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream st = response.GetResponseStream();
                // The reader decodes the response with the code page passed to GetEncoding, and
                // the whole body is then read into s.
                StreamReader reader = new StreamReader(st, System.Text.Encoding.GetEncoding(850));
                string s = reader.ReadToEnd();
                reader.Close();
                response.Close();

                // Keeps the first "major.minor" pair of numbers, so a page body of "v2.5.1" yields
                // "2.5" and one of "10.12" yields "10.12". A page without one gives "", which every
                // version starts with, and the check is then skipped.
                s = System.Text.RegularExpressions.Regex.Match(s, @"\d+\.\d+").Value;
                // The NewVersion dialog is built with the extracted number whether or not it is
                // shown.
                NewVersion nv = new NewVersion(s);

                if (!version_number.StartsWith(s))
                {
                    // ShowDialog blocks until the user closes the notice. Its result is ignored,
                    // and start-up goes on either way.
                    nv.ShowDialog();
                }
            }
            catch (Exception) { }

            // undo redo
            _UndoRedo[0] = new ArrayList();
            // Two empty undo/redo lists, one for each cursor in UndoRedoInd.
            _UndoRedo[1] = new ArrayList();

            // screenSave init
            ScreenSave = new Bitmap(567, 378);

            // The 567 by 378 buffer is filled with white once, so it starts as a blank white image
            // rather than the transparent pixels of a new bitmap. The Graphics is disposed
            // straight after this single fill.
            Graphics sg = Graphics.FromImage(ScreenSave);
            sg.Clear(Color.White);
            sg.Dispose();

            // The wheel handler is attached in code. From here on, wheel turns over ScreenBox
            // reach ScreenBox_MouseWheel.
            ScreenBox.MouseWheel += new MouseEventHandler(ScreenBox_MouseWheel);

            // create the timer
            PhotoTimer.Tick += new EventHandler(Photo_Tick);

            // Closing passes a CancelEventArgs, so Form1_Closing can set Cancel to keep the form
            // open.
            Closing += new CancelEventHandler(Form1_Closing);

            InitializeOggPlayer();

            // load font and color for the changeText variable
            TheFont = this.Font;
            TheColor = Color.Black;

            // load filters
            try
            {
                // If building Filters throws, filters stays null. The webcam block further down
                // checks for null and skips all device set-up, so the form still opens without a
                // camera.
                filters = new Filters();
            }
            catch (Exception)
            {
                // This null is the value the webcam block tests before touching any device list.
                filters = null;
            }

            // init the ECard objects
            ECard[0].ObjList = new ArrayList();
            // Each card entry gets a separate ArrayList instance, so objects added to one entry's
            // list do not appear in the other's.
            ECard[1].ObjList = new ArrayList();
            // Both card entries start with a white background colour.
            ECard[0].BColor = Color.White;
            ECard[1].BColor = Color.White;

            // Runs after both card entries have their lists and colours and after the empty undo
            // lists exist.
            load_background();

            //utilisation:
            //langue[num du mot,langue choisit]
            // 0 pour anglais
            // 1 pour français
            // 2 pour japonais
            // 3 italien
            Langue = new String[148, 4];

            // The table has 148 rows by 4 columns. Rows 0 to 146 get columns 0 to 2 here, and
            // column 3 of rows 130 to 146 is set on the same lines. Row 147 and the rest of column
            // 3 follow after this run, so by the end of the block every cell holds a string.
            Langue[0, 0] = "Enter Text:"; Langue[0, 1] = "Entrer Texte:"; Langue[0, 2] = "テキスト";
            Langue[1, 0] = "Font"; Langue[1, 1] = "Police"; Langue[1, 2] = "壷";
            Langue[2, 0] = "Color"; Langue[2, 1] = "Couleur"; Langue[2, 2] = "色";
            Langue[3, 0] = "Put"; Langue[3, 1] = "Ajouter"; Langue[3, 2] = "置かれる";
            Langue[4, 0] = "Front"; Langue[4, 1] = "Recto"; Langue[4, 2] = "前部";
            Langue[5, 0] = "Back"; Langue[5, 1] = "Verso"; Langue[5, 2] = "背部";
            Langue[6, 0] = "File"; Langue[6, 1] = "Fichier"; Langue[6, 2] = "ファイル";
            Langue[7, 0] = "Import Image as Background"; Langue[7, 1] = "Importer une image de fond"; Langue[7, 2] = "輸入の背景";
            Langue[8, 0] = "Devices"; Langue[8, 1] = "Matériel"; Langue[8, 2] = "装置";
            Langue[9, 0] = "Video Devices"; Langue[9, 1] = "Matériel Video"; Langue[9, 2] = "ビデオ装置";
            Langue[10, 0] = "Languages"; Langue[10, 1] = "Langues"; Langue[10, 2] = "言語";
            Langue[11, 0] = "Import Image as Object"; Langue[11, 1] = "Importer une image Objet"; Langue[11, 2] = "輸入の目的のイメージ";
            Langue[12, 0] = "Webcam"; Langue[12, 1] = "Webcam"; Langue[12, 2] = "Webcam";
            Langue[13, 0] = "Send"; Langue[13, 1] = "Envoyer"; Langue[13, 2] = "送りなさい";
            Langue[14, 0] = "Rotate Left"; Langue[14, 1] = "Rot. Gauche"; Langue[14, 2] = "左の回転";
            Langue[15, 0] = "Rotate Right"; Langue[15, 1] = "Rot. Droite"; Langue[15, 2] = "右の回転";
            Langue[16, 0] = "Top half"; Langue[16, 1] = "Moitié supérieure"; Langue[16, 2] = "上の半分";
            Langue[17, 0] = "Top bottom"; Langue[17, 1] = "Moitié inférieure"; Langue[17, 2] = "上の底";
            Langue[18, 0] = "YES"; Langue[18, 1] = "OUI"; Langue[18, 2] = "はい";
            Langue[19, 0] = "Cancel"; Langue[19, 1] = "Annuler"; Langue[19, 2] = "取り消し";
            Langue[20, 0] = "Send this"; Langue[20, 1] = "Envoyer cette"; Langue[20, 2] = "これを送りなさい";
            Langue[21, 0] = "First Name"; Langue[21, 1] = "Prénom"; Langue[21, 2] = "名";
            Langue[22, 0] = "Last Name"; Langue[22, 1] = "Nom"; Langue[22, 2] = "姓";
            Langue[23, 0] = "Address Line 1"; Langue[23, 1] = "Ligne d'adresse 1"; Langue[23, 2] = "住所 1";
            Langue[24, 0] = "Address Line 2 (optional)"; Langue[24, 1] = "Ligne d'adresse 2 (facultatif)"; Langue[24, 2] = "住所 2";
            Langue[25, 0] = "City"; Langue[25, 1] = "Ville"; Langue[25, 2] = "都市";
            Langue[26, 0] = "State / Province / region (if needed)"; Langue[26, 1] = "State / Province / region (si nécessaire)"; Langue[26, 2] = "地域 (必要とされたら)";
            Langue[27, 0] = "Postal Code"; Langue[27, 1] = "Code postal"; Langue[27, 2] = "郵便番号";
            Langue[28, 0] = "Country"; Langue[28, 1] = "Pays"; Langue[28, 2] = "国";
            Langue[29, 0] = "Email"; Langue[29, 1] = "Email"; Langue[29, 2] = "Email";
            Langue[30, 0] = "Ecard"; Langue[30, 1] = "Carte Virtuelle"; Langue[30, 2] = "Ecard";
            Langue[31, 0] = "The picture has been published on Facebook!"; Langue[31, 1] = "La photo a été postée sur Facebook!"; Langue[31, 2] = "映像はFacebookで出版された!";
            Langue[32, 0] = "Ok, I upload this PostCard"; Langue[32, 1] = "Ok, j'upload cette Carte Postale"; Langue[32, 2] = "Ok, 私はこのポストカードを送ります";
            Langue[33, 0] = "Status:"; Langue[33, 1] = "Statut"; Langue[33, 2] = "状態";
            Langue[34, 0] = "Put your email if you want to get a confirmation email when your Postcard is sent"; Langue[34, 1] = "Entrez votre email si vous souhaitez recevoir l'email de confirmation d'envoie"; Langue[34, 2] = "あなたの郵便はがきが送られるとき確認の電子メールを得たいと思ったら置かれるE-メールを送りなさい。";
            Langue[35, 0] = "You have to fill all required fields!"; Langue[35, 1] = "Vous devez remplir tous les champs obligatoires!"; Langue[35, 2] = "必須分野すべてを満たさなければならない!";
            Langue[36, 0] = "You are now just from one step to send your printed postcard"; Langue[36, 1] = "Vous n'êtes plus qu'a un pas d'envoyer vote carte postale"; Langue[36, 2] = "あなたの印刷された郵便はがきを送るために1 つのステップから今公正である";
            Langue[37, 0] = "Where do you want to send this postcard?"; Langue[37, 1] = "Ou voulez vous envoyer cette carte postale?"; Langue[37, 2] = "どこでこの郵便はがきを送りたいと思うか。";
            Langue[38, 0] = "Take it"; Langue[38, 1] = "Photo !"; Langue[38, 2] = "写真 !";
            Langue[39, 0] = "Music"; Langue[39, 1] = "Musique"; Langue[39, 2] = "音楽";
            Langue[40, 0] = "Uploading PostCard... Please wait..."; Langue[40, 1] = "Upload de la Carte postale... Veuillez patienter..."; Langue[40, 2] = "アップロードの郵便はがきは... 待ち時間...";
            Langue[41, 0] = "Upload OK!"; Langue[41, 1] = "Upload OK!"; Langue[41, 2] = "アップロード OK!";
            Langue[42, 0] = "Congratulation, your postcard is now on our server"; Langue[42, 1] = "Félicitation, votre Carte Postale est maintenant sur notre serveur"; Langue[42, 2] = "お祝い, あなたの郵便はがきは24 時間以内に送られる";
            Langue[43, 0] = "Upload failed, please try again"; Langue[43, 1] = "L'upload a échoué, veuillez réessayer"; Langue[43, 2] = "アップロードは試みを再度失敗したり、喜ばす";
            Langue[44, 0] = "Change background color"; Langue[44, 1] = "Changer la couleur de fond"; Langue[44, 2] = "変更の背景色";
            Langue[45, 0] = "About Postcard Maker"; Langue[45, 1] = "A propos de Postcard Maker"; Langue[45, 2] = "Postcard Maker について";
            Langue[46, 0] = "Push again first on the button to take the picture!"; Langue[46, 1] = "Veuillez appuyer d'abord sur le bouton pour prendre la photo!"; Langue[46, 2] = "写真をとるボタンの再度押し最初に!";
            Langue[47, 0] = "Record audio"; Langue[47, 1] = "Enregistrer"; Langue[47, 2] = "記録的な音声";
            Langue[48, 0] = "Uploading the informations... Please wait..."; Langue[48, 1] = "Upload les informations... Veuillez patienter..."; Langue[48, 2] = "情報のアップロード... 待ち時間...";
            Langue[49, 0] = "Do you want your postcard appears on the website's Top 7?"; Langue[49, 1] = "Voulez vous que votre carte postale apparaisse dans le top 7 du site web?"; Langue[49, 2] = "あなたのポストカードをウェブサイトのトップ７に載せたいですか？";
            Langue[50, 0] = "Help"; Langue[50, 1] = "Aide"; Langue[50, 2] = "助け";
            Langue[51, 0] = "Filters"; Langue[51, 1] = "Filtres"; Langue[51, 2] = "フィルター";
            Langue[52, 0] = "Grayscale"; Langue[52, 1] = "Noir et blanc"; Langue[52, 2] = "黒及び白";
            Langue[53, 0] = "You are in erase mode,\n you need to be in edit mode to do that"; Langue[53, 1] = "Vous êtes en mode gommage,\n vous devez être en mode edition pour faire ça"; Langue[53, 2] = "削除モードにある, \nそれをするために編集モードをある必要がある";
            Langue[54, 0] = "Painting"; Langue[54, 1] = "Peinture"; Langue[54, 2] = "ペンキ";
            Langue[55, 0] = "Clear all"; Langue[55, 1] = "Effacer tout"; Langue[55, 2] = "すべてを取り除きなさい";
            Langue[56, 0] = "Please, grant fisrt the permissions to Postcard Maker."; Langue[56, 1] = "Veuillez d'abord donner les droits à Postcard Maker."; Langue[56, 2] = "、補助金のfisrt Postcard Makerへの許可。";
            Langue[57, 0] = "Undo"; Langue[57, 1] = "Annuler"; Langue[57, 2] = "取消しなさい";
            Langue[58, 0] = "Redo"; Langue[58, 1] = "Rétablir"; Langue[58, 2] = "やり直しなさい";

            Langue[59, 0] = "Edit"; Langue[59, 1] = "Edition"; Langue[59, 2] = "版";

            Langue[60, 0] = "For your background picture, you have 2 solutions:"; Langue[60, 1] = "Pour votre image de fond, deux solutions:"; Langue[60, 2] = "あなたの背景映像のために、2 つの解決を有する:";
            Langue[61, 0] = "1-Your Webcam if you have one, click one time on the Webcam button"; Langue[61, 1] = "1-Votre Webcam si vous en avez une, clickez une fois sur le bouton Webcam"; Langue[61, 2] = "1-あなたの映像を見るあなたのWebcam は、Webcam ボタンの1 回を押す";
            Langue[62, 0] = "to see your picture, click an other time to take the photo."; Langue[62, 1] = "pour afficher votre image, une deuxième fois pour prendre la photo."; Langue[62, 2] = "写真を取る二回目を押しなさい";
            Langue[63, 0] = "2-You can use your own pictures thanks to the menu File/Import Image as Background."; Langue[63, 1] = "2-Vous pouvez utiliser vos propres photos grace au menu Fichier/Importer une image de fond."; Langue[63, 2] = "2-メニューへのあなた自身の映像の感謝を使用できる  ファイル / 輸入の背景";
            Langue[64, 0] = "Don't forget to edit the two faces of the postcard:"; Langue[64, 1] = "N'oubliez pas d'éditer les 2 faces de la carte postale:"; Langue[64, 2] = "郵便はがきの2 つの表面を編集することを忘れてはいけない:";
            Langue[65, 0] = "* (required)"; Langue[65, 1] = "* (obligatoire)"; Langue[65, 2] = "* (必須)";
            Langue[66, 0] = "Use Buttons \"Front\" and \"Back\" to switch between the two halves of the postcard"; Langue[66, 1] = "Utilisez les Boutons \"Recto\" et \"Verso\" pour éditer l'une ou l'autre."; Langue[66, 2] = "郵便はがきの2 半分の間で転換するのにボタン\"前部\" 及び\"背部\" を使用しなさい";
            Langue[67, 0] = "Post"; Langue[67, 1] = "Postez"; Langue[67, 2] = "ポスト";
            Langue[68, 0] = "You didn't make the back of the postcard!"; Langue[68, 1] = "Vous n'avez pas édité le verso de la carte postale!"; Langue[68, 2] = "郵便はがきの背部を作らなかった!";
            Langue[69, 0] = "You can send your ECard from this address:"; Langue[69, 1] = "vous pouvez envoyer votre Carte Virtuelle à partir de cette adresse:"; Langue[69, 2] = "この住所からあなたのECard を送ることができる:";
            Langue[70, 0] = "Go to the Ecard send form"; Langue[70, 1] = "Aller au formulaire d'envoie"; Langue[70, 2] = "Ecard に送る用紙を行きなさい";
            Langue[71, 0] = "SUBJECT:"; Langue[71, 1] = "SUJET:"; Langue[71, 2] = "主題:";
            Langue[72, 0] = "MESSAGE:"; Langue[72, 1] = "MESSAGE:"; Langue[72, 2] = "メッセージ:";
            Langue[73, 0] = "Send"; Langue[73, 1] = "Envoyer"; Langue[73, 2] = "送りなさい";
            Langue[74, 0] = "Postcard"; Langue[74, 1] = "Carte Postale"; Langue[74, 2] = "郵便はがき";
            Langue[75, 0] = "Uploading Ecard... Please wait..."; Langue[75, 1] = "Upload de la Carte Virtuelle... Veuillez patienter..."; Langue[75, 2] = "アップロードのEcard... 待ち時間...";
            Langue[76, 0] = "Sending Ecard... Please wait..."; Langue[76, 1] = "Envoie Carte Virtuelle... Veuillez patienter..."; Langue[76, 2] = "Ecard の発送... 待ち時間...";
            Langue[77, 0] = "Congratulation, your Ecard has been uploaded!"; Langue[77, 1] = "Félicitation, votre Carte Virtuelle a été uploadée!"; Langue[77, 2] = "あなたのEcard は送られた!";
            Langue[78, 0] = "Error, please try again"; Langue[78, 1] = "Erreur, veuillez réessayer"; Langue[78, 2] = "間違いは、再度試みる";
            Langue[79, 0] = "If you only want to send Ecard and not printed postcard, it's here! And free!"; Langue[79, 1] = "Vous voulez envoyer une Carte Virtuelle, c'est ici! Et gratuit!"; Langue[79, 2] = "Ecard 及び印刷されなかった郵便はがきを送るためにだけたいと思えばここにある! そして放しなさい!";
            Langue[80, 0] = "New features of release 1.1:"; Langue[80, 1] = "Nouveauté de la version 1.1:"; Langue[80, 2] = "解放1.1 の新しい特徴:";
            Langue[81, 0] = "You can send your card as Ecard."; Langue[81, 1] = "Vous pouvez envoyer votre carte en tant que Carte Virtuelle."; Langue[81, 2] = "Ecard としてあなたのカードを送ることができる。";
            Langue[82, 0] = "Create your card, you'll can choose after to send it as Postcard or Ecard."; Langue[82, 1] = " Créez votre carte, vous choisirez après de l'envoyer en Carte postale imrpimée ou Carte Virtuelle."; Langue[82, 2] = "あなたのカードを作成しなさい、郵便はがきかEcard としてそれを送ることを後選ぶ缶詰になる。";
            Langue[83, 0] = "Receiver or Sender email missing!"; Langue[83, 1] = "il manque les emails de l'envoyeur ou du receveur!"; Langue[83, 2] = "受信機及び送り主は行方不明にE-メールを送る!";
            Langue[84, 0] = "NO"; Langue[84, 1] = "NON"; Langue[84, 2] = "いいえ";
            Langue[85, 0] = "You didn't add funny objects."; Langue[85, 1] = "Vous n'avez pas ajouté d'objets fantaisies."; Langue[85, 2] = "おかしい原料を加えなかった。";
            Langue[86, 0] = "Do you want to add funny objects?"; Langue[86, 1] = "Voulez vous ajouter des objets fantaisies?"; Langue[86, 2] = "おかしい原料を加えたいと思うか。";
            Langue[87, 0] = "Do you want to make the back of the postcard?"; Langue[87, 1] = "Voulez vous éditer le verso de la carte postale?"; Langue[87, 2] = "郵便はがきの背部を作りたいと思うか。";
            Langue[88, 0] = "Do you want to share it in the public section?"; Langue[88, 1] = "Voulez vous la partager dans la section publique?"; Langue[88, 2] = "公共セクションのそれを共有したいと思うか。";
            Langue[89, 0] = "The public section is visible at this address:"; Langue[89, 1] = "La section publique est visible à cette adresse:"; Langue[89, 2] = "公共セクションをここに見ることができる:";
            Langue[90, 0] = "Sphere"; Langue[90, 1] = "Sphere"; Langue[90, 2] = "球";
            Langue[91, 0] = "Invert"; Langue[91, 1] = "Invertion"; Langue[91, 2] = "逆";
            Langue[92, 0] = "Time warp"; Langue[92, 1] = "Time warp"; Langue[92, 2] = "時間ゆがみ";
            Langue[93, 0] = "Water"; Langue[93, 1] = "Liquide"; Langue[93, 2] = "水";
            Langue[94, 0] = "Your picture doesn't fit to the postcard format (10x15)"; Langue[94, 1] = "Votre photo ne correspond pas au format carte postale (10x15)"; Langue[94, 2] = "あなたの映像は郵便はがきのフォーマットに合わない。";
            Langue[95, 0] = "Realign thanks to the keyboard's arrows and then push the key[ENTER]"; Langue[95, 1] = "Recadrez grâce aux flèches du clavier puis appuyer sur la touche [ENTREE]"; Langue[95, 2] = "キーボードの矢への感謝を再調整し、次にキーを押しなさい[ENTER]";
            Langue[96, 0] = "Do this part only for postcard (not if you want to do Ecard)"; Langue[96, 1] = "Faites cette partie seulement si vous créez une carte postale (pas nécessaire si vous faites une Carte Virtuelle)"; Langue[96, 2] = "郵便はがきのためのこの部品をしかしなさい";
            Langue[97, 0] = "You cannot put background on this side"; Langue[97, 1] = "Vous ne pouvez pas mettre de cadre sur cette face"; Langue[97, 2] = "この側面に背景を置くことができない";
            Langue[98, 0] = "To activate the send button, please click on one of the Ads below:"; Langue[98, 1] = "Pour activer le bouton Envoyer, veuillez clicker sur une des annonces ci-dessous:"; Langue[98, 2] = "発送ボタンを活動化させるためには、広告の1 つを下記のようにつけなさい:";
            Langue[99, 0] = "You want more details on how to send your postcard? Here the FAQ:"; Langue[99, 1] = "Besoin de plus de détails sur comment envoyer des cartes postales? Voici la FAQ:"; Langue[99, 2] = "あなたの郵便はがきを送る方法のより多くの細部がほしいと思うか。ここにFAQ:";
            Langue[100, 0] = "Click here to access the last step if the windows doesn't open automatically."; Langue[100, 1] = "Clickez ici pour accéder à la dernière étape si la page ne s'ouvre pas automatiquement."; Langue[100, 2] = "窓が自動的に開かなかったら最後のステップにアクセスするためにここにかちりと鳴らしなさい。";
            Langue[101, 0] = "You can send your shared Ecard invitation from this address:"; Langue[101, 1] = "Vous pouvez envoyer votre invitation de Carte Virtuelle partagée ici:"; Langue[101, 2] = "";
            Langue[102, 0] = "You have"; Langue[102, 1] = "Vous avez"; Langue[102, 2] = "持っている";
            Langue[103, 0] = "Uploading audio message... Please wait..."; Langue[103, 1] = "Upload du message audio... Veuillez patienter..."; Langue[103, 2] = "アップロードの可聴周波メッセージ… お待ち下さい。";
            Langue[104, 0] = "If you wish to publish your picture on your Facebook profile, click on the Facebook tab."; Langue[104, 1] = "Si vous souhaitez publier votre photo sur votre profil Facebook, clickez sur l'onglet Facebook."; Langue[104, 2] = "Facebookのあなたのプロフィールのあなたの映像を出版したかったらFacebookタブをつけなさい。";
            Langue[105, 0] = "Choose the album to upload the photo:"; Langue[105, 1] = "Choisissez l'album où mettre la photo:"; Langue[105, 2] = "写真をアップロードするためにアルバムを選びなさい:";
            Langue[106, 0] = "Action in progress, please wait..."; Langue[106, 1] = "Action en cours, veuillez patienter..."; Langue[106, 2] = "進行中の行為は、待っている...";
            Langue[107, 0] = "Delete"; Langue[107, 1] = "Supprimer"; Langue[107, 2] = "削除";
            Langue[108, 0] = "Go th the Shared Ecard invitation form"; Langue[108, 1] = "Aller au formulaire d'invitation"; Langue[108, 2] = "";
            Langue[109, 0] = "Manage your Postcards"; Langue[109, 1] = "Manager vos Cartes postales"; Langue[109, 2] = "あなたの郵便はがきを経営しなさい";
            Langue[110, 0] = "You have to enter a correct Email address"; Langue[110, 1] = "Vous devez entrer une adresse email correct"; Langue[110, 2] = "正しいEメールアドレスを書き入れなければならない";
            Langue[111, 0] = "You have to enter a correct Email address"; Langue[111, 1] = "Vous devez entrer une adresse email correct"; Langue[111, 2] = "正しいEメールアドレスを書き入れなければならない";
            Langue[112, 0] = "Thank you! You will received an email that confirm your postcard has been sent."; Langue[112, 1] = "Merci!, vous recevrez un email pour confirmer que votre carte postale a été envoyée."; Langue[112, 2] = "ありがとう! 受け取った電子メールをあなたの郵便はがきを送られた確認する。";
            Langue[113, 0] = "Select the Postcard you want to send"; Langue[113, 1] = "Sélectionnez la carte postale que vous voulez envoyer"; Langue[113, 2] = "あなたが送りたいと思う郵便はがきを選びなさい";
            Langue[114, 0] = "Preview:"; Langue[114, 1] = "Aperçu:"; Langue[114, 2] = "下検分:";
            Langue[115, 0] = "An error occured, check your internet connection and try again"; Langue[115, 1] = "Une erreur s'est produite, vérifiez votre connection internet et reessayez"; Langue[115, 2] = "間違いは生じ、あなたのインターネットの関係を点検し、そして再度試みる";
            Langue[116, 0] = "Send as"; Langue[116, 1] = "Envoyer en tant que"; Langue[116, 2] = "ように送りなさい";
            Langue[117, 0] = "Postcard"; Langue[117, 1] = "Carte Postale"; Langue[117, 2] = "郵便はがき";
            Langue[118, 0] = "You want to send a"; Langue[118, 1] = "Vous voulez envoyer une"; Langue[118, 2] = "郵便はがきを送ることを選んだ。";
            Langue[119, 0] = "if choose \"-\" it will be upload in \"Postcard Maker\" album"; Langue[119, 1] = "si vous choisissez \"-\" ce sera posté dans l'album \"Postcard Maker\""; Langue[119, 2] = "if choose \"-\" it will be upload in \"Postcard Maker\" album";
            Langue[120, 0] = "You choose to send a Ecard"; Langue[120, 1] = "Vous avez choisi d'envoyer une Carte Virtuelle"; Langue[120, 2] = "ecard を送ることを選んだ。";
            Langue[121, 0] = "In Ecard mode, you can only edit the front of the card."; Langue[121, 1] = "En mode Carte Virtuelle, Seul le Recto de la carte peut être édité."; Langue[121, 2] = "Ecard モードではしか、カードの前部を編集できない。";
            Langue[122, 0] = "You must log on Facebook before Post your picture."; Langue[122, 1] = "Vous devez vous identifiez sur facebook avant de pouvoir poster votre image."; Langue[122, 2] = "ポストの前にあなたの映像Facebookをログオンしなければならない。";
            Langue[123, 0] = "Listen"; Langue[123, 1] = "Ecouter"; Langue[123, 2] = "聞きなさい";
            Langue[124, 0] = "Add a voice message to my Ecard"; Langue[124, 1] = "Joindre un message audio à ma carte virtuelle"; Langue[124, 2] = "私のEcardに声メッセージを加えなさい";
            Langue[125, 0] = "Recording now..."; Langue[125, 1] = "Enregistrement en cours..."; Langue[125, 2] = "今記録...";
            Langue[126, 0] = "Post on\nFacebook"; Langue[126, 1] = "Poster sur\nFacebook"; Langue[126, 2] = "Facebook\nのポスト";
            Langue[127, 0] = "Save As..."; Langue[127, 1] = "Enregistrer sous..."; Langue[127, 2] = "を除けばように...";
            Langue[128, 0] = "Message:"; Langue[128, 1] = "Message:"; Langue[128, 2] = "メッセージ:";
            Langue[129, 0] = "Create your picture with Postcard Maker! http://apps.facebook.com/postcardmaker/"; Langue[129, 1] = "Créez vos images avec Postcard Maker! http://apps.facebook.com/postcardmaker/"; Langue[129, 2] = "PostcardMakerとあなたの映像を作成しなさい! http://apps.facebook.com/postcardmaker/";
            // From this row onwards, each line also sets the Italian column, so these rows need no
            // separate assignment later.
            Langue[130, 0] = "Advertise Postcard Maker on your wall!"; Langue[130, 1] = "Promouvez Postcard Maker sur votre mur!"; Langue[130, 2] = "あなたの壁のPostcardMakerを広告しなさい!"; Langue[130, 3] = "Promuovete Postcard Maker sulla vostra parete!";
            Langue[131, 0] = "Thank you!"; Langue[131, 1] = "Merci!"; Langue[131, 2] = "ありがとう!"; Langue[131, 3] = "grazie!";
            Langue[132, 0] = "All"; Langue[132, 1] = "Tout"; Langue[132, 2] = "すべての"; Langue[132, 3] = "Tutto";
            Langue[133, 0] = "Birthday"; Langue[133, 1] = "Anniversaire"; Langue[133, 2] = "誕生日の"; Langue[133, 3] = "Anniversario";
            Langue[134, 0] = "Glasses"; Langue[134, 1] = "Lunettes"; Langue[134, 2] = "ガラスの"; Langue[134, 3] = "Cannocchiali";
            Langue[135, 0] = "Hat"; Langue[135, 1] = "Chapeaux"; Langue[135, 2] = "帽子の"; Langue[135, 3] = "Cappelli";
            Langue[136, 0] = "Heart"; Langue[136, 1] = "Coeur"; Langue[136, 2] = "中心の"; Langue[136, 3] = "Cuore";
            Langue[137, 0] = "Jewels"; Langue[137, 1] = "Bijoux"; Langue[137, 2] = "宝石の"; Langue[137, 3] = "Gioielli";
            Langue[138, 0] = "Hair and moustache"; Langue[138, 1] = "Cheveux et moustaches"; Langue[138, 2] = "毛および髭の"; Langue[138, 3] = "Peli e moustaches";
            Langue[139, 0] = "Tatoo"; Langue[139, 1] = "Tatouage"; Langue[139, 2] = "Tatooの"; Langue[139, 3] = "Tatouage";
            Langue[140, 0] = "Eyes"; Langue[140, 1] = "Yeux"; Langue[140, 2] = "目の"; Langue[140, 3] = "Occhi";
            Langue[141, 0] = "Mouth"; Langue[141, 1] = "Bouche"; Langue[141, 2] = "口の"; Langue[141, 3] = "Bocca";
            Langue[142, 0] = "Other"; Langue[142, 1] = "Autres"; Langue[142, 2] = "他の"; Langue[142, 3] = "Altri";
            Langue[143, 0] = "Animal"; Langue[143, 1] = "Animal"; Langue[143, 2] = "動物の"; Langue[143, 3] = "Animale";
            Langue[144, 0] = "Christmas"; Langue[144, 1] = "Noel"; Langue[144, 2] = "クリスマスの"; Langue[144, 3] = "Natale";
            Langue[145, 0] = "Music"; Langue[145, 1] = "Musique"; Langue[145, 2] = "音楽"; Langue[145, 3] = "Musica";
            Langue[146, 0] = "If \"-\", photo will be upload in album\"Postcard Maker Photos\""; Langue[146, 1] = "Si \"-\" la photo sera postée dans l'album \"Postcard Maker Photos\""; Langue[146, 2] = "何も選ばなければ、写真はアルバムPostcardMakerPhotoのアップロードである"; Langue[146, 3] = "si \"-\" la fotografia sarà inviata in le album \"Postcard Maker Photos\"";

            // Row 147 is written once in column 0.
            Langue[147, 0] = "DEMO PROGRAMME POUR TESTER SEULEMENT\nSI VOUS AIMEZ CE PROGRAMME, ACHETEZ LE POUR ENLEVER CE MESSAGE\n1,50 EUROS SEULEMENT PAR ALLOPASS ICI:\nhttp://www.cardsite.example/Download_fr.html\n\n ///////////////////////////////////////////// \n\nDEMO PROGRAM FOR TESTING ONLY\nIF YOU LIKE THIS PROGRAM, PLEASE BUY IT TO REMOVE THIS MESSAGE\n1,50 EUROS ONLY BY ALLOPASS HERE:\nhttp://www.cardsite.example/Download_en.html";
            // The other three columns get the same reference, so whichever column the language
            // index selects shows identical text for row 147.
            Langue[147, 1] = Langue[147, 0];
            Langue[147, 2] = Langue[147, 0];
            Langue[147, 3] = Langue[147, 0];

            // Italian column for rows 126 to 129, followed by rows 0 to 125 in order. Together
            // with the rows above, this fills every remaining cell of column 3.
            Langue[126, 3] = "Inviare su\nFacebook";
            Langue[127, 3] = "Registrare sotto...";
            Langue[128, 3] = "Messaggio:";
            Langue[129, 3] = "Create le vostre immagini con PostcardMaker! http://apps.facebook.com/postcardmaker/";
            // Rows 0 to 125 of the Italian column are set in order from here down, one row per
            // line.
            Langue[0, 3] = "Inserire il testo";
            Langue[1, 3] = "Carattere";
            Langue[2, 3] = "Colore";
            Langue[3, 3] = "Metti";
            Langue[4, 3] = "Davanti";
            Langue[5, 3] = "Dietro";
            Langue[6, 3] = "Linea";
            Langue[7, 3] = "Importa un’immagine come sfondo";
            Langue[8, 3] = "Mezzo";
            Langue[9, 3] = "Mezzo visivo";
            Langue[10, 3] = "Lingua";
            Langue[11, 3] = "Importa un’immagine come Oggetto";
            Langue[12, 3] = "Webcam";
            Langue[13, 3] = " Invia";
            Langue[14, 3] = "Gira a sinistra";
            Langue[15, 3] = "Gira a destra";
            Langue[16, 3] = "Parte in alto";
            Langue[17, 3] = "Parte in basso";
            Langue[18, 3] = "Si";
            Langue[19, 3] = "Cancella";
            Langue[20, 3] = "Invia questo";
            Langue[21, 3] = "Nome";
            Langue[22, 3] = "Cognome";
            Langue[23, 3] = " Linea indirizzo 1";
            Langue[24, 3] = "Linea indirizzo 2 (Facoltativo)";
            Langue[25, 3] = "Città";
            Langue[26, 3] = "Stato/Provincia/Regione (Se necessaria)";
            Langue[27, 3] = "Codice Postale";
            Langue[28, 3] = "Nazione";
            Langue[29, 3] = "Email";
            Langue[30, 3] = "Cartolina virtuale";
            Langue[31, 3] = "La fotografia è stata inviata su Facebook!";
            Langue[32, 3] = "Ok, invio questa Cartolina Postale";
            Langue[33, 3] = "Situazione";
            Langue[34, 3] = "Metti la tua email se vuoi sapere quando la tua Cartolina Postale è stata inviata";
            Langue[35, 3] = "Devi completare tutti i campi !";
            Langue[36, 3] = "Ora sei ad un passo dall’invio della tua Cartolina Postale";
            Langue[37, 3] = "Dove vuoi mandare la tua Cartolina Postale ?";
            Langue[38, 3] = "Prendi ciò";
            Langue[39, 3] = "Musica";
            Langue[40, 3] = "Upload della Cartolina Postale … Attendi per favore.";
            Langue[41, 3] = "Upload andato a buon fine";
            Langue[42, 3] = "Complimenti la tua Cartolina Postale è ora nel nostro server";
            Langue[43, 3] = "L’Upload è fallito,per favore prova ancora ad inviarlo";
            Langue[44, 3] = "Cambia il colore di sfondo";
            Langue[45, 3] = "A riguardo di Postcard Maker";
            Langue[46, 3] = "Premi ancora il bottone per scattare la foto";
            Langue[47, 3] = "Registrare";
            Langue[48, 3] = "Carico le informazioni … Attendi per favore …";
            Langue[49, 3] = "Vuoi che la tua Cartolina Postale appaia tra le Top 7 del nostro sito web ?";
            Langue[50, 3] = "Aiuto";
            Langue[51, 3] = "Filtro";
            Langue[52, 3] = "Bianco e nero";
            Langue[53, 3] = "Sei in modo cancellazione,1n devi essere in modo editare per far ciò";
            Langue[54, 3] = "Dipingi";
            Langue[55, 3] = "Cancella tutto";
            Langue[56, 3] = "Volete d' accesso dare i diritti a Postcard Maker.";
            Langue[57, 3] = "Annulla";
            Langue[58, 3] = "Ristabilisci";
            Langue[59, 3] = "Edita";
            Langue[60, 3] = "Per la tua immagine di sfondo,hai 2 possibilità";
            Langue[61, 3] = "1-la tua webcam se ce l‟hai,clicca una volta sul bottone Webcam";
            Langue[62, 3] = "Per vedere la tua foto,clicca un „altra volta per scattare la foto";
            Langue[63, 3] = "2-Puoi usare la tua stessa foto grazie al menù File/Importazione di un‟immagine di sfondo";
            Langue[64, 3] = "Non dimenticare di editare i due lati della Cartolina Postale";
            Langue[65, 3] = "* (Obbligatorio)";
            Langue[66, 3] = "Usa i bottoni \"Davanti\" e \"Dietro\" per editare l'uno o l'altro.";
            Langue[67, 3] = "Inviate";
            Langue[68, 3] = "Non hai editato il dietro della Cartolina Postale";
            Langue[69, 3] = "Tu puoi inviare la tua Cartolina Virtuale da qui direttamente";
            Langue[70, 3] = "Vai al formulario d‟inoltro";
            Langue[71, 3] = "SOGGETTO";
            Langue[72, 3] = "MESSAGGIO";
            Langue[73, 3] = "Invia";
            Langue[74, 3] = "Cartolina Postale";
            Langue[75, 3] = "Carico la Cartolina Virtuale … Attendi per favore ...";
            Langue[76, 3] = "Invio la Cartolina Virtuale … Attendi per favore ...";
            Langue[77, 3] = "Complimenti,la tua Cartolina Virtuale è stata caricata";
            Langue[78, 3] = "Errore,per favore prova ancora";
            Langue[79, 3] = "Se vuoi soltanto mandar Cartoline Virtuali e non vuoi stampar Cartoline Postali,è qui e gratis";
            Langue[80, 3] = "Novità della versione 1.1:";
            Langue[81, 3] = "Puoi inviare la tua Cartolina Postale come Cartolina Virtuale";
            Langue[82, 3] = "Crea la tua Cartolina,Poi puoi scegliere se spedirla come Cartolina Postale o Virtuale";
            Langue[83, 3] = "Manca l‟email del mittente o del destinatario";
            Langue[84, 3] = "NO";
            Langue[85, 3] = "Non hai aggiunto oggetti di fantasia";
            Langue[86, 3] = "Vuoi aggiungere oggetti di fantasia ?";
            Langue[87, 3] = "Vuoi editare (Scrivere) il retro della Cartolina Postale ?";
            Langue[88, 3] = "La vuoi mostrare nella sezione pubblica ?";
            Langue[89, 3] = "La sezione pubblica è visibile a questo indirizzo:";
            Langue[90, 3] = "Sfera";
            Langue[91, 3] = "Inverti";
            Langue[92, 3] = "Tempo alterato";
            Langue[93, 3] = "Acqua";
            Langue[94, 3] = "La tua foto non corrisponde al formato della Cartolina";
            Langue[95, 3] = "Riallinea grazie all‟indicazione della tastiera e poi premi [INVIO]";
            Langue[96, 3] = "Fai questa parte solo per le Cartoline Postali (Non necessita se vuoi fare Cartoline Virtuali)";
            Langue[97, 3] = "Non puoi mettere sfondi in questa parte";
            Langue[98, 3] = "Per attivare il bottone invio,per favore clicca su uno dei seguenti annunci";
            Langue[99, 3] = "Ti servono altre informazioni su come inviare la tua Cartolina Postale ? Hai qui le FAQ:";
            Langue[100, 3] = "Clicca qui per accedere all‟ultima parte se la finestra non si apre automaticamente.";
            Langue[101, 3] = "";
            Langue[102, 3] = "Tu hai";
            Langue[103, 3] = "Upload del messaggio audio… Volete pazientare…";
            Langue[104, 3] = "Se desiderate pubblicare la vostra fotografia sul vostro profilo Facebook, clicker su l' unghia Facebook.";
            Langue[105, 3] = "Scegliete l' album dove mettere la fotografia:";
            Langue[106, 3] = "Azione in corso,per favore aspetta ...";
            Langue[107, 3] = "Cancella";
            Langue[108, 3] = "";
            Langue[109, 3] = "Maneggia la tua Cartolina Postale";
            Langue[110, 3] = "Devi inserire un‟indirizzo email valido";
            Langue[111, 3] = "Devi inserire un‟indirizzo email valido";
            Langue[112, 3] = "Grazie ! Ricevi un‟email a conferma che la tua Cartolina Postale è stata inviata";
            Langue[113, 3] = "Scegli la Cartolina Postale che vuoi inviare";
            Langue[114, 3] = "Anteprima:";
            Langue[115, 3] = "Vi è un errore,controlla la tua connessione ad Internet e prova ancora";
            Langue[116, 3] = "Manda a";
            Langue[117, 3] = "Cartolina Postale";
            Langue[118, 3] = "La vuoi mandare a";
            Langue[119, 3] = "se scegliete \"-\" sarà inviato in l' album \"Postcard Maker\"";
            Langue[120, 3] = "Hai scelto di inviare una Cartolina Virtuale";
            Langue[121, 3] = "In modalità Cartolina Virtuale,puoi solo editare il davanti della Cartolina";
            Langue[122, 3] = "Dovete voi identificate su facebook prima di potere inviare la vostra immagine.";
            Langue[123, 3] = "Ascoltare";
            Langue[124, 3] = "Unire un messaggio audio alla mia carta virtuale";
            Langue[125, 3] = "Registrazione in corso…";

            //
            // Write what state this is in for the demo
            //

            if (IS_DEMO)
            {
                // The demo suffix is added to whatever title the designer set.
                this.Text += " ---------- DEMO ----------";

                // Runs before the first language handler is called, but after the string table is
                // complete.
                create_text2();
            }

            //LANGUAGE
            if (Language.Contains("fr"))
            {

                // The tests run in this order, and the first match wins. "fr-CA" goes to French
                // and "ja-JP" to Japanese, while a name that matches none of them, such as
                // "de-DE", falls through to English. The click handler is called directly, with
                // null for both sender and event arguments.
                françaisToolStripMenuItem_Click(null, null);

            }
            else if (Language.Contains("en"))
            {
                // Culture names containing "en" reach this branch only if they did not already
                // contain "fr".
                englishToolStripMenuItem_Click(null, null);
            }
            else if (Language.Contains("ja"))
            {

                // Reached by names containing "ja" that matched neither of the two tests above.
                日本語ToolStripMenuItem_Click(null, null);
            }
            else if (Language.Contains("it"))
            {

                // Reached by names containing "it" that matched none of the three tests above, for
                // example "it-IT".
                italianoToolStripMenuItem_Click(null, null);
            }
            else
            {
                // The fallback for every culture name not matched above, so some language is
                // always applied before the Choice dialog opens.
                englishToolStripMenuItem_Click(null, null);
            }

            ///////////////////////////////
            // WEB CAM PLUG
            ///////////////////////////////

            try
            {

                // Skipped entirely when Filters could not be built above.
                if (filters != null)
                {

                    // The device count is stored even when it is zero.
                    DevicesN = filters.VideoInputDevices.Count;

                    if (filters.VideoInputDevices.Count >= 1)
                    {
                        // If a capture already exists, its device is read into videoDevice before
                        // the capture is disposed and cleared, so a new one can be created from
                        // scratch.
                        if (capture != null)
                        {
                            videoDevice = capture.VideoDevice;
                            capture.Dispose();
                            capture = null;
                        }

                        // Fixed at 0, so the first listed video input device is picked.
                        int videoDeviceIndex = 0;

                        // With the index at 0, this returns the first device in the list. The null
                        // branch applies only to a negative index.
                        videoDevice = (videoDeviceIndex >= 0 ? filters.VideoInputDevices[videoDeviceIndex] : null);

                        // The second argument is null, so the capture is created with no audio
                        // device.
                        if (videoDevice != null) capture = new DirectX.Capture.Capture(videoDevice, null);

                        // Start is enabled here only when at least one video input device exists;
                        // with no devices it keeps its designer state.
                        Start.Enabled = true;
                    }

                }

                //// MENUS wc device
                if (filters != null)
                {
                    try
                    {
                        // updateMenu runs whenever filters exists, even with no devices. Anything
                        // it throws is rethrown to the outer catch, which shows the message box.
                        updateMenu();
                    }
                    catch (Exception f) { throw f; }

                }
                /// Fin MENUS wc device
            }
            catch (Exception ae)
            {
                // Only the webcam part is covered, so a device failure still leaves the card-type
                // choice below to the user.
                MessageBox.Show("Video device not supported.\n\n" + ae.Message + "\n\n" + ae.ToString());
            }

            ///////////////////////////////
            // ECARD OR POSTCARD
            ///////////////////////////////
            Choice ch = new Choice(this);

            // Choice is built with a reference to this form. The block applies the user's card
            // type and then the language, and it catches any exception from the dialog so start-up
            // can finish.
            try
            {

                // Yes selects a printed postcard: the menu check marks and EcardOrPostcard are set
                // to match.
                if (ch.ShowDialog() == DialogResult.Yes)
                {

                    // The two menu items are set as a pair, so exactly one card type shows as
                    // checked after either answer.
                    postcardToolStripMenuItem.Checked = true;
                    ecardToolStripMenuItem.Checked = false;
                    EcardOrPostcard = 1;

                }
                else if (ch.DialogResult == DialogResult.No)
                {

                    // No selects an ecard. Any other dialog result falls through both branches,
                    // leaving EcardOrPostcard at 1 and the check marks as the designer left them.
                    postcardToolStripMenuItem.Checked = false;
                    ecardToolStripMenuItem.Checked = true;
                    EcardOrPostcard = 2;

                    // radioButton2 is disabled only on the ecard path; a Yes answer does not
                    // change it.
                    radioButton2.Enabled = false;

                }

                // The Choice dialog, constructed with this form, may change LanguageIndex, so
                // the language is applied again after it closes. 0 is English, 1 French and
                // 2 Japanese; any other value falls to Italian.
                if (LanguageIndex == 1)
                {

                    françaisToolStripMenuItem_Click(null, null);

                }
                else if (LanguageIndex == 0)
                {

                    englishToolStripMenuItem_Click(null, null);
                }
                else if (LanguageIndex == 2)
                {

                    日本語ToolStripMenuItem_Click(null, null);
                }
                else
                {
                    italianoToolStripMenuItem_Click(null, null);
                }

            }
            catch (Exception e)
            {
                // Only the message text is shown here, whereas the webcam handler above also shows
                // the full exception text.
                MessageBox.Show(e.Message);
            }
            /// Fin ECARD OR POSTCARD


        }
    }
}
