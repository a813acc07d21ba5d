/*
 * In-place image filters that work directly on locked 24-bit pixel bytes: a median filter, two
 * sharpening convolutions and a mix of them. Each filter first builds a copy enlarged by n pixels
 * on every side with mirrored borders. It reads each (2n+1)×(2n+1) neighbourhood from that copy
 * and writes the result into the original, so pixels already written never feed later ones and
 * edge pixels get a full window. Median picks the middle value per byte with quick_select, while
 * the sharpeners pass a kernel to CalculMatrice for a weighted sum. Both walk rows with the same
 * padding arithmetic and dispose the copy afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
namespace PostcardMaker
{
    public class FormatImage24
    {
        /// <summary>
        /// Swaps two bytes in place; quick_select uses it on array elements.
        /// </summary>
        static void inversion(ref byte a, ref byte b)
        {
            byte temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// Verrouille toute l'image en lecture/écriture au format 24 bits RGB ; l'appelant doit
        /// appeler UnlockBits pour que les octets modifiés soient recopiés dans l'image.
        /// </summary>
        public static BitmapData LockImageData(Bitmap bitmap)
        {
            return bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
        }

        /// <summary>
        /// Five rounds of two 3×3 medians followed by a 3×3 sharpen, fifteen passes in all, each
        /// allocating and disposing its own padded copy; the bitmap is changed in place.
        /// </summary>
        public static void Peinture(Bitmap bitmap)
        {   
            for (int i=0;i<5;i++)
            {
                FormatImage24.Median(bitmap, 1);
                FormatImage24.Median(bitmap, 1);
                FormatImage24.Accentuation(bitmap);
            }
        }

        /// <summary>
        /// médian sur les images en 24 bits
        /// </summary>
        /// <param name="bitmap">l'image à traiter</param>
        /// <param name="n">n est le rayon du médian , n=1 ==> matrice de 9 pixels , n=2 , matrice de 25 pixels ...</param>

        public static  void Median(Bitmap bitmap,int n)
        {
            unsafe
            {
                // The padded copy is the read source; bitmap itself is overwritten pixel by pixel.
                Bitmap newBitmap=CreateBitmapWithMirrorForN(bitmap, n);

                int d=(int)Math.Pow(2*n+1,2);
                int precision =(int)d/2;
                // One sample array per byte of the pixel, since the three bytes are filtered
                // separately.
                byte[] tabr=new byte[d];
                byte[] tabv=new byte[d];
                byte[] tabb=new byte[d];
                int wX=newBitmap.Width;//Newbitmap est agrandie avec le miroir
                int wY=newBitmap.Height;

                int widthX=bitmap.Width;
                int widthY=bitmap.Height;

                // Locking as Format24bppRgb makes GDI+ present other formats as 3 bytes per pixel
                // and write changes back at UnlockBits.
                BitmapData bitmapData=bitmap.LockBits(new Rectangle(0,0,widthX,widthY),ImageLockMode.ReadWrite,PixelFormat.Format24bppRgb);
                BitmapData newbitmapData=newBitmap.LockBits(new Rectangle(0,0,wX,wY),ImageLockMode.ReadWrite,PixelFormat.Format24bppRgb);

                byte *pixeladresse=(byte *)(void *)bitmapData.Scan0;
                byte *newpixeladresse=(byte *)(void *)newbitmapData.Scan0;

                int offset=0;
                int o=0;
                int newbitmapDataStride=newbitmapData.Stride;
                int bitmapDataStride=bitmapData.Stride;


                // A row of w pixels takes 3w bytes rounded up to a multiple of 4, so the padding
                // is w mod 4 bytes: w=5 gives 15 bytes, stride 16, padding 1.
                int newpixelSize=wX%4;//les largeurs des lignes d'octets ne sont pas forcément divisibles par 4 , il faut parfois completer pour rajouter un mutipke de 4 d'octets
                int pixelSize=widthX%4;


                // Moves to the first original pixel inside the border: n rows down and n pixels
                // (3n bytes) across.
                newpixeladresse+=newbitmapDataStride*n+3*n;

                // These ranges cover exactly the original height and width, so pixeladresse
                // advances in step with the copy.
                for (int y=n;y<wY-n;y++)
                {
                    for (int x=n;x<wX-n;x++)
                    {
                        for (int j=-n;j<n+1;j++)
                        {
                            for (int i=-n;i<n+1;i++)
                            {
                                // i moves vertically (whole strides) and j horizontally (3 bytes).
                                // The index is row-major in the window, for n=1 from 0 at top-left
                                // to 8 at bottom-right, matching the kernel layout in
                                // CalculMatrice.
                                offset=(i+n)*(2*n+1)+j+n;
                                o=j*3+i*(int)newbitmapDataStride;//on recupere le pixel à x+j et y+i
                   
                                tabr[offset]=newpixeladresse[o];
                                tabv[offset]=newpixeladresse[o+1];
                                tabb[offset]=newpixeladresse[o+2];
                            }
                        }

                        // quick_select reorders the arrays, which is harmless because they are
                        // refilled for the next pixel.
                        pixeladresse[0]=quick_select(tabr,d);//on remplace dans la case 0 on utilise la methode de tri rapide , on prend la case du milieu
                        pixeladresse[1]=quick_select(tabv,d);//remplace dans la case 1
                        pixeladresse[2]=quick_select(tabb,d);//remplace dans la case 2

                        pixeladresse+=3;//passe à l'octet suivant
                        newpixeladresse+=3;
                    }
                    pixeladresse+=pixelSize;//on redimensionne si nécessaire
                    // Skips the row padding plus 2n border pixels (n at the right of this row, n
                    // at the left of the next) to reach the next row's first original pixel.
                    newpixeladresse+=newpixelSize+n*2*3;
                    
                }
                // Unlocking bitmap copies the filtered bytes back into it.
                bitmap.UnlockBits(bitmapData);
                newBitmap.UnlockBits(newbitmapData);
                newBitmap.Dispose();

            }
        }

        /// <summary> quicksort
        /// </summary>

     
        static  byte quick_select(byte[] tab,int n)
        {
            // Returns the value that ends up at middle index m=(n-1)/2, the 5th smallest of 9 when
            // n=9, by repeatedly partitioning and keeping only the part of [g,d] that holds m.
            int g=0;
            int d=n-1;
            int m=(g+d)/2;

            while(true)
            {
                if (d<=g)
                    return tab[m];

                // Only two elements are left, so ordering them settles index m.
                if (d==g+1)
                {
                    if (tab[g]>tab[d]) inversion(ref tab[g],ref tab[d]);
                        return tab[m];
            
                }
                // Median of three: after these swaps tab[centre] ≤ tab[g] ≤ tab[d], and tab[g] is
                // the pivot. Moving the smallest to g+1 leaves a value ≤ pivot on the left and one
                // ≥ pivot at d, which stop the scans below inside the range.
                int centre = (g + d) / 2;
                if (tab[centre] > tab[d]) inversion(ref tab[centre], ref tab[d]);
                if (tab[g] > tab[d]) inversion(ref tab[g], ref tab[d]);
                if (tab[centre] > tab[g]) inversion(ref tab[centre], ref tab[g]);
                inversion(ref tab[centre], ref tab[g + 1]);
                int i = g+1 ;
                int j = d;
                // i moves right to a value ≥ pivot and j moves left to a value ≤ pivot; such pairs
                // are swapped until the scans cross.
                while (true)
                {
                    i++;
                    if (tab[g] <= tab[i])
                    {
                        do
                        {
                            j--;
                        }
                        while (tab[j] > tab[g]);
                        if (j < i)
                        {
                            break;
                        }
                        inversion(ref tab[i], ref tab[j]);    
                    }
                }

                // The pivot goes to its sorted place j and only the side holding m is kept. If j
                // equals m, both bounds move, d drops below g, and the next pass returns tab[m].
                inversion(ref tab[g], ref tab[j]);
                if (j <= m)
                {
                    g = i;
                }
                if (j >= m)
                {
                    d = j - 1;
                }
            }
        }

        /// <summary>
        /// Creer une nouvelle image à partir d'une image bitmap ,
        /// La nouvelle bitmap contient un miroir de l'image , le rayon de ce miroir est n
        /// </summary>
        /// <param name="bitmap">l'image d'origine</param>
        /// <param name="n">le rayon du miroir</param>
        /// <returns>l'image miroir</returns>
        public unsafe static Bitmap CreateBitmapWithMirrorForN(Bitmap bitmap,int n)
        {
            // new Bitmap defaults to 32bpp ARGB. The original is drawn at (n,n) at its own size so
            // it fills the centre exactly, leaving n-pixel borders to fill.
            Bitmap newBitmap=new Bitmap(bitmap.Width+n*2,bitmap.Height+n*2);
            Graphics g=Graphics.FromImage(newBitmap);
            g.DrawImage(bitmap,n,n,bitmap.Width,bitmap.Height);
            g.Dispose();

            int widthX=bitmap.Width;
            int widthY=bitmap.Height;
            int wY=newBitmap.Height;
            int wX=newBitmap.Width;


            // Locking as 24-bit allows the same 3-bytes-per-pixel addressing as the filters;
            // border writes reach the bitmap at UnlockBits.
            BitmapData newbitmapData=newBitmap.LockBits(new Rectangle(0,0,wX,wY),ImageLockMode.ReadWrite,PixelFormat.Format24bppRgb);

            byte *newpixeladresse=(byte *)(void *)newbitmapData.Scan0;

            int newbitmapDataStride=newbitmapData.Stride;
            int addr=0;
            int addr2=0;

            // Top and bottom borders first, with the edge row repeated. For n=2, row 1 copies row
            // 2 and row 0 copies row 3. Source rows reach 2n-1, so the image needs at least n
            // rows.
            for (int i=1;i<=n;i++)
            {
                for (int x=0;x<widthX;x++)
                {
                    addr=(x+n)*3+(i-1)*newbitmapDataStride;
                    addr2=(x+n)*3+(2*n-i)*newbitmapDataStride;

                    newpixeladresse[addr]=newpixeladresse[addr2];//on recopie les points , 
                    newpixeladresse[addr+1]=newpixeladresse[addr2+1];//rouge , vert bleu
                    newpixeladresse[addr+2]=newpixeladresse[addr2+2];

                    addr=(x+n)*3+(wY-i)*newbitmapDataStride;
                    addr2=(x+n)*3+(wY-(2*n-i+1))*newbitmapDataStride;

                    newpixeladresse[addr]=newpixeladresse[addr2];
                    newpixeladresse[addr+1]=newpixeladresse[addr2+1];
                    newpixeladresse[addr+2]=newpixeladresse[addr2+2];
                }
            }
            // Left and right borders run over every row, including the border rows just filled, so
            // the corners get filled too. For n=2, column 1 copies column 2 and column 0 copies
            // column 3, while on the right column wX-2 copies wX-3. The image needs at least n
            // columns.
            for (int i=1;i<=n;i++)
            {
                for (int y=0;y<wY;y++)
                {
                    addr=(n-i)*3+y*newbitmapDataStride;
                    addr2=(n+i-1)*3+y*newbitmapDataStride;

                    newpixeladresse[addr]=newpixeladresse[addr2];
                    newpixeladresse[addr+1]=newpixeladresse[addr2+1];
                    newpixeladresse[addr+2]=newpixeladresse[addr2+2];

                    addr=(wX-(n-i+1))*3+y*newbitmapDataStride;
                    addr2=(wX-(n+i))*3+y*newbitmapDataStride;

                    newpixeladresse[addr]=newpixeladresse[addr2];
                    newpixeladresse[addr+1]=newpixeladresse[addr2+1];
                    newpixeladresse[addr+2]=newpixeladresse[addr2+2];
                }
            }
              
            newBitmap.UnlockBits(newbitmapData);

            return newBitmap;
        }

        /// <summary>
        /// Kernel for CalculMatrice: tableau holds (2n+1)² weights row by row; the weighted sum is
        /// divided by facteur and then offset is added.
        /// </summary>
        struct matrice
        {
            internal int[] tableau;
            internal int facteur;
            internal int offset;
        }



        /// <summary>
        /// The weights sum to 4, equal to facteur, so a flat area keeps its value: 100 everywhere
        /// gives 400/4 = 100.
        /// </summary>
        public static  void Accentuation(Bitmap bitmap)
        {
            matrice m;
            m.tableau = new int[] { -1, -2, -1,
                                    -2, 16, -2,
                                    -1, -2, -1};
            m.facteur = 4;
            m.offset = 0;
            CalculMatrice(bitmap, m, 1);


        }

        /// <summary>
        /// The 5×5 weights sum to 6 (rows give -5, -10, 36, -10, -5), equal to facteur, so flat
        /// areas are unchanged.
        /// </summary>
        public static void AccentuationPlusForte(Bitmap bitmap)
        {
            matrice m;
            m.tableau = new int[] {  -1, -1, -1, -1, -1, 
                                     -1, -2, -4, -2, -1, 
                                     -2, -4, 48, -4, -2,
                                     -1, -2, -4, -2, -1,
                                     -1, -1, -1, -1, -1};
            m.facteur = 6;
            m.offset = 0;
            CalculMatrice(bitmap, m, 2);

        }



        /// <summary>
        /// n must match the kernel: tableau needs (2n+1)² entries or the lookup runs past its end.
        /// Traversal and padding steps are the same as in Median.
        /// </summary>
        private unsafe static void CalculMatrice(Bitmap bitmap, matrice m, int n)
        {
            Bitmap newBitmap = CreateBitmapWithMirrorForN(bitmap, n);
           int d = (int)Math.Pow(2 * n + 1, 2);
           int[] tab = new int[m.tableau.Length];
           // tab now refers to the caller's array, not a copy; it is only read.
           tab = m.tableau;
          int facteur = m.facteur;
          int offset = m.offset;

          int wX = newBitmap.Width;//Newbitmap est agrandie avec le miroir
          int wY = newBitmap.Height;

          int widthX = bitmap.Width;
          int widthY = bitmap.Height;

            BitmapData bitmapData=bitmap.LockBits(new Rectangle(0,0,widthX,widthY),ImageLockMode.ReadWrite,PixelFormat.Format24bppRgb);
            BitmapData newbitmapData=newBitmap.LockBits(new Rectangle(0,0,wX,wY),ImageLockMode.ReadWrite,PixelFormat.Format24bppRgb);

            byte * pixeladresse=(byte *)(void *)bitmapData.Scan0;
            byte * newpixeladresse=(byte *)(void *)newbitmapData.Scan0;

            int rouge = 0;
            int vert = 0;
            int bleu = 0;
            int offsetcalc=0;
            int newbitmapDataStride=newbitmapData.Stride;
            int bitmapDataStride=bitmapData.Stride;

            int newpixelSize=wX%4;//les largeurs des lignes d'octets ne sont pas forcément divisibles par 4 , il faut parfois completer pour rajouter un mutipke de 4 d'octets
            int pixelSize=widthX%4;

            newpixeladresse+=newbitmapDataStride*n+3*n;
            for (int y=n;y<wY-n;y++)
            {
                for (int x=n;x<wX-n;x++)
                {
                    rouge=0;
                    bleu=0;
                    vert=0;
                    for (int j=-n;j<n+1;j++)
                    {
                        for (int i=-n;i<n+1;i++)
                        {
                            offsetcalc=(i+n)*(2*n+1)+j+n;
                            int o=j*3+i*newbitmapDataStride;

                            rouge+=newpixeladresse[o]*tab[offsetcalc];
                            vert+=newpixeladresse[o+1]*tab[offsetcalc];
                            bleu+=newpixeladresse[o+2]*tab[offsetcalc];                    
                        }
                    }

                    // Integer division truncates toward zero: a sum of -30 with facteur 4 gives
                    // -7, clamped below to 0, and 1100/4 = 275 is clamped to 255.
                    rouge=rouge/facteur+offset;
                    bleu=bleu/facteur+offset;
                    vert=vert/facteur+offset;


                    if (rouge<0) rouge=0;
                    else if (rouge>255) rouge=255;

                    if (bleu<0) bleu=0;
                    else if (bleu>255) bleu=255;

                    if (vert<0) vert=0;
                    else if (vert>255) vert=255;

                    // Each byte gets the sum computed from the same byte position in the window,
                    // so byte order is preserved.
                    pixeladresse[0]=(byte)rouge;
                    pixeladresse[1]=(byte)vert;
                    pixeladresse[2]=(byte)bleu;

                    pixeladresse+=3;
                    newpixeladresse+=3;
                }
                pixeladresse+=pixelSize;//il faut redimensionner l'ediment suivant
                newpixeladresse+=newpixelSize+n*2*3;
            }

            // Unlocking writes the results back into bitmap before the padded copy is disposed.
            bitmap.UnlockBits(bitmapData);
            newBitmap.UnlockBits(newbitmapData);
            newBitmap.Dispose();
        }
    }

}
