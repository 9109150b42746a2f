/*
 * Collects drawing primitives for a WPF canvas and converts each point from drawing units to
 * canvas pixels as it is stored. A constructor fixes the pixel multiplier (from units and scale)
 * and the canvas origin. The primitive methods, and the two dashed-line methods, apply
 * X·_mnoznik+_punktZeroX and Y·_mnoznik+_punktZeroY and append a plain data struct to one of the
 * public lists. Composite methods (arrows, loads, springs, dimensions, vehicles, tracks, axis
 * symbols) work out their geometry in drawing units and then call the primitive methods. The +
 * operator merges two collections by concatenating every list in order.
 */
using LC_CDM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace LC_Szkicowniki
{
    /// <summary>
    /// Holds the scale settings, the canvas origin and one list per kind of primitive. An instance
    /// is filled by repeated Dodaj calls and read through the public list fields, so readers see
    /// pixel-space data, never the drawing-unit input.
    /// </summary>
    public class ElementyDoNarysowania
    {
        /// <summary>
        /// Pixels per drawing unit, applied to every coordinate and radius in the Dodaj methods.
        /// For example, metres at 1:20 give 1000 × 0.05 = 50, so a 2-unit line becomes 100 px. Line
        /// widths, opacities and font sizes passed to the Dodaj methods are stored without this
        /// factor.
        /// </summary>
        private double _mnoznik;
        /// <summary>
        /// Set only by the full constructor, from DajMnoznikDoOpisow; its value is the scale
        /// denominator divided by 20.
        /// </summary>
        private double _mnoznikDoOpisow;
        /// <summary>
        /// Units and scale are kept so the + operator can build a merged instance with the same
        /// multiplier; that operator is the only place they are read.
        /// </summary>
        private Jednostki _jednostkiRysunkowe;
        private Skala _skala;

        /// <summary>
        /// Canvas height in pixels. Together with WSP_Y it fixed _punktZeroY in the constructor;
        /// assigning it later only changes the stored value, and the origin stays where it was
        /// computed.
        /// </summary>
        public int myCanvasH
        {
            get { return _myCanvasH; }
            set { _myCanvasH = value; }
        }
        public int myCanvasW
        {
            get { return _myCanvasW; }
            set { _myCanvasW = value; }
        }

        /// <summary>
        /// Pixel position of the drawing-unit origin on the canvas, added to every scaled
        /// coordinate. It is truncated to whole pixels when computed.
        /// </summary>
        private int _punktZeroX;
        private int _punktZeroY;
        private int _myCanvasH;
        private int _myCanvasW;
        /// <summary>
        /// Fractions of the canvas width and height at which the origin sits; for example, 0.5 on
        /// both puts it in the centre.
        /// </summary>
        private double _wspX;
        private double _wspY;
        /// <summary>
        /// Exposed so the + operator can pass the origin fractions on to the merged instance.
        /// Setting them after construction does not move _punktZeroX or _punktZeroY.
        /// </summary>
        public double WSP_X
        {
            get { return _wspX; }
            set { _wspX = value; }
        }
        public double WSP_Y
        {
            get { return _wspY; }
            set { _wspY = value; }
        }
        /// <summary>
        /// One list per kind of primitive, in insertion order, with entries already in canvas
        /// pixels. They are public fields, so callers may read, clear or replace them directly, and
        /// the + operator can leave two instances sharing the same list objects.
        /// </summary>
        public List<danePoligon> listaPoligonow = new List<danePoligon>();
        public List<danePolilinia> listaPolilinii = new List<danePolilinia>();
        public List<daneLinia> listaLinii = new List<daneLinia>();
        public List<daneCircle> listaCircle = new List<daneCircle>();
        public List<daneLuk> listaLukow = new List<daneLuk>();
        public List<daneLabel> listaPunktow = new List<daneLabel>();
        public List<daneLabel2> listaPunktow2 = new List<daneLabel2>();
        public List<daneLabel3> listaPunktow3 = new List<daneLabel3>();
        public List<daneTekstu> listaTekstow = new List<daneTekstu>();

        /// <summary>
        /// Short form for the default setup of metres at 1:20; the literal 50 matches what
        /// DajMnoznikDoRysowania returns for that pair. The canvas size is assigned before the
        /// origin is computed because the origin reads _myCanvasW and _myCanvasH.
        /// </summary>
        public ElementyDoNarysowania(int myCanvasH, int myCanvasW, double wspX, double wspY)
        {
            this.myCanvasH = myCanvasH;
            this.myCanvasW = myCanvasW;
            _wspX = wspX;
            _wspY = wspY;
            _jednostkiRysunkowe = Jednostki.m; //domyślnie
            _skala = Skala.skala_1_20; // domyślnie
            _mnoznik = 50; //czyli odpowiada skali 1:20 dla okna rysunkowego
            // Example: wspX 0.5 and a width of 801 give (int)400.5 = 400, so the origin is
            // truncated toward zero, not rounded.
            _punktZeroX = (int)(_wspX * _myCanvasW); //koordynaty punktu zero w oknie rysunkowym
            _punktZeroY = (int)(_wspY * _myCanvasH); //koordynaty punktu zero w oknie rysunkowym
        }
        /// <summary>
        /// Full form. It derives the multiplier from the given units and scale, so the drawing
        /// scale is chosen here once. The + operator also uses this form to build merged instances.
        /// </summary>
        public ElementyDoNarysowania(int myCanvasH, int myCanvasW, double wspX, double wspY, Jednostki jednostkiRysunkowe, Skala skala)
        {
            this.myCanvasH = myCanvasH;
            this.myCanvasW = myCanvasW;
            _wspX = wspX;
            _wspY = wspY;
            _jednostkiRysunkowe = jednostkiRysunkowe;
            _skala = skala;
            _mnoznik = DajMnoznikDoRysowania(jednostkiRysunkowe, skala);
            _mnoznikDoOpisow = DajMnoznikDoOpisow(skala);
            _punktZeroX = (int)(_wspX * _myCanvasW); //koordynaty punktu zero w oknie rysunkowym
            _punktZeroY = (int)(_wspY * _myCanvasH); //koordynaty punktu zero w oknie rysunkowym
        }

        // funkcja zwraca odpowiedni mnożnik do rysowania, powiązany z ustawieniami jednnostek i skali
        private double DajMnoznikDoRysowania(Jednostki jednostkiRysunkowe, Skala skala)
        {
            // Returns pixels per drawing unit as (pixels per unit at 1:1) × (1 / scale
            // denominator). Worked examples: cm at 1:50 gives 10 × 0.02 = 0.2; mm at 1:1 gives 1.
            // An enum value missing from a switch keeps the starting value, which is 1000 for the
            // units and 1 for the result.
            double wynik = 1; //jest to mnożnik
            double mnoznikJednostek = 1000;
            switch (jednostkiRysunkowe)
            {
                case Jednostki.m:
                    mnoznikJednostek = 1000; // czyli jak 1m to 1000px przy rysowaniu w skali 1:1
                    break;
                case Jednostki.cm:
                    mnoznikJednostek = 10; // czyli jak 1cm to 10px przy rysowaniu w skali 1:1
                    break;
                case Jednostki.mm:
                    mnoznikJednostek = 1; // czyli jak 1mm to 1px przy rysowaniu w skali 1:1
                    break;
            }

            // Ratios such as 1/3, 1/15, 1/30 and 1/150 are written as 1.0 / n so floating-point
            // division is used; integer 1 / 3 would be 0 and would zero the multiplier.
            switch (skala)
            {
                case Skala.skala_1_1:
                    wynik = 1 * mnoznikJednostek;
                    break;
                case Skala.skala_1_2:
                    wynik = 0.5 * mnoznikJednostek;
                    break;
                case Skala.skala_1_3:
                    wynik = 1.0 / 3 * mnoznikJednostek;
                    break;
                case Skala.skala_1_5:
                    wynik = 0.2 * mnoznikJednostek;
                    break;
                case Skala.skala_1_10:
                    wynik = 0.1 * mnoznikJednostek;
                    break;
                case Skala.skala_1_15:
                    wynik = 1.0 / 15 * mnoznikJednostek;
                    break;
                case Skala.skala_1_20:
                    wynik = 0.05 * mnoznikJednostek;
                    break;
                case Skala.skala_1_25:
                    wynik = 0.04 * mnoznikJednostek;
                    break;
                case Skala.skala_1_30:
                    wynik = 1.0 / 30 * mnoznikJednostek;
                    break;
                case Skala.skala_1_50:
                    wynik = 0.02 * mnoznikJednostek;
                    break;
                case Skala.skala_1_100:
                    wynik = 0.01 * mnoznikJednostek;
                    break;
                case Skala.skala_1_150:
                    wynik = 1.0 / 150 * mnoznikJednostek;
                    break;
                case Skala.skala_1_200:
                    wynik = 0.005 * mnoznikJednostek;
                    break;
                case Skala.skala_1_250:
                    wynik = 0.004 * mnoznikJednostek;
                    break;
                case Skala.skala_1_500:
                    wynik = 0.002 * mnoznikJednostek;
                    break;
            }
            return wynik;
        }

        // funkcja zwraca odpowiedni mnożnik do rozmiaru opisów obiektów, powiązany z ustawieniami jednnostek i skali
        // te opisy nie są w układzie współrzędnych tylko niejako na kartce papieru
        private double DajMnoznikDoOpisow(Skala skala)
        {
            // Grows linearly with the scale denominator as n / 20. So 1:20 gives the neutral 1,
            // 1:100 gives 5 and 1:1 gives 0.05; a scale missing from the switch returns 1. The
            // drawing units play no part in this factor.
            double wynik = 1; //jest to mnożnik do ograniczania wielkości opisu przy zmniejszeniu skali
            switch (skala)
            {
                case Skala.skala_1_1:
                    wynik = 0.05;
                    break;
                case Skala.skala_1_2:
                    wynik = 0.1;
                    break;
                case Skala.skala_1_3:
                    wynik = 0.15;
                    break;
                case Skala.skala_1_5:
                    wynik = 0.25;
                    break;
                case Skala.skala_1_10:
                    wynik = 0.5;
                    break;
                case Skala.skala_1_15:
                    wynik = 0.75;
                    break;
                case Skala.skala_1_20:
                    wynik = 1;
                    break;
                case Skala.skala_1_25:
                    wynik = 1.25;
                    break;
                case Skala.skala_1_30:
                    wynik = 1.5;
                    break;
                case Skala.skala_1_50:
                    wynik = 2.5;
                    break;
                case Skala.skala_1_100:
                    wynik = 5;
                    break;
                case Skala.skala_1_150:
                    wynik = 7.5;
                    break;
                case Skala.skala_1_200:
                    wynik = 10;
                    break;
                case Skala.skala_1_250:
                    wynik = 12.5;
                    break;
                case Skala.skala_1_500:
                    wynik = 25;
                    break;
            }

            return wynik;
        }
        /// <summary>
        /// Builds a new instance from the left operand's canvas size, origin fractions, units and
        /// scale. Its multiplier is recomputed from those units and scale, so a value set earlier
        /// through Mnoznik on the left operand is not carried over. The left operand must not be
        /// null, since its fields are read first.
        /// </summary>
        public static ElementyDoNarysowania operator +(ElementyDoNarysowania elemDoNar1, ElementyDoNarysowania elemDoNar2)
        {
            ElementyDoNarysowania wynik = new ElementyDoNarysowania(elemDoNar1.myCanvasH, elemDoNar1.myCanvasW, elemDoNar1.WSP_X, elemDoNar1.WSP_Y,
                                                                    elemDoNar1._jednostkiRysunkowe, elemDoNar1._skala);
            // With a right operand, each merged list is a new List built by Concat, with the left
            // items first and then the right ones. The struct entries are copied, but reference
            // fields inside them, such as PointCollection and brushes, still point to the same
            // objects.
            if (elemDoNar2 != null)
            {
                wynik.listaPoligonow = elemDoNar1.listaPoligonow.Concat(elemDoNar2.listaPoligonow).ToList();
                wynik.listaPolilinii = elemDoNar1.listaPolilinii.Concat(elemDoNar2.listaPolilinii).ToList();
                wynik.listaLinii = elemDoNar1.listaLinii.Concat(elemDoNar2.listaLinii).ToList();
                wynik.listaCircle = elemDoNar1.listaCircle.Concat(elemDoNar2.listaCircle).ToList();
                wynik.listaLukow = elemDoNar1.listaLukow.Concat(elemDoNar2.listaLukow).ToList();
                wynik.listaPunktow = elemDoNar1.listaPunktow.Concat(elemDoNar2.listaPunktow).ToList();
                wynik.listaPunktow2 = elemDoNar1.listaPunktow2.Concat(elemDoNar2.listaPunktow2).ToList();
                wynik.listaPunktow3 = elemDoNar1.listaPunktow3.Concat(elemDoNar2.listaPunktow3).ToList();
                wynik.listaTekstow = elemDoNar1.listaTekstow.Concat(elemDoNar2.listaTekstow).ToList();
            }
            else
            {
                // With a null right operand, the result takes the left operand's list objects
                // themselves, so later Dodaj calls on either instance appear in both.
                wynik.listaPoligonow = elemDoNar1.listaPoligonow;
                wynik.listaPolilinii = elemDoNar1.listaPolilinii;
                wynik.listaLinii = elemDoNar1.listaLinii;
                wynik.listaCircle = elemDoNar1.listaCircle;
                wynik.listaLukow = elemDoNar1.listaLukow;
                wynik.listaPunktow = elemDoNar1.listaPunktow;
                wynik.listaPunktow2 = elemDoNar1.listaPunktow2;
                wynik.listaPunktow3 = elemDoNar1.listaPunktow3;
                wynik.listaTekstow = elemDoNar1.listaTekstow;
            }
            return wynik;
        }
        /// <summary>
        /// Public override of the pixel multiplier. Later Dodaj calls use the new value, entries
        /// already stored keep their pixels, and the origin is unaffected. Several methods below
        /// also divide fixed sizes by it to get drawing units.
        /// </summary>
        public double Mnoznik
        {
            get { return _mnoznik; }
            set
            {
                _mnoznik = value;

            }
        }
        /// <summary>
        /// Only stores the two values; the current multiplier is not recomputed here. They take
        /// effect when this instance is the left operand of +, whose constructor derives a
        /// multiplier from them.
        /// </summary>
        public void UstawSkaleIJednostki(Jednostki jednostkiRysunkowe, Skala skala)
        {
            _jednostkiRysunkowe = jednostkiRysunkowe;
            _skala = skala;
        }

        // budowa różnego typu figur, grotów zawierają coraz bardziej złożone kompozycje

        public void DodajPoligon(CDMKolekcjaPunktow KP, SolidColorBrush kolorWypel, SolidColorBrush kolorObrys, double gr, double przezr,
                                int ZIndex, bool czyJestWykresem = false, bool czyDoDWG = false)
        {
            danePoligon daneDoRys;
            // The collection is converted by its own DajKolekcjePunktowSkalowanych, given the same
            // multiplier and origin that the other methods apply inline; the returned
            // PointCollection is stored as it is.
            daneDoRys.PC = KP.DajKolekcjePunktowSkalowanych(_mnoznik, _punktZeroX, _punktZeroY);
            daneDoRys.kolorWypelnienia = kolorWypel;
            daneDoRys.kolorObrysu = kolorObrys;
            daneDoRys.grubosc = gr;
            daneDoRys.przezroczystosc = przezr;
            daneDoRys.ZIndex = ZIndex;
            // Both flags are only stored for whoever reads listaPoligonow. Nothing in this class
            // branches on them, and every call made from this class leaves them false.
            daneDoRys.czyJestWykresem = czyJestWykresem;
            daneDoRys.czyDoDWG = czyDoDWG;
            listaPoligonow.Add(daneDoRys);
        }

        /// <summary>
        /// Same pattern as DodajPoligon, but with a single stroke colour and no fill; DodajZnakKoty
        /// uses it for the outline-only level marker.
        /// </summary>
        public void DodajPolilinie(CDMKolekcjaPunktow KP, SolidColorBrush kolor, double gr, double przezr, int ZIndex)
        {
            danePolilinia daneDoRys;
            daneDoRys.PC = KP.DajKolekcjePunktowSkalowanych(_mnoznik, _punktZeroX, _punktZeroY);
            daneDoRys.kolor = kolor;
            daneDoRys.grubosc = gr;
            daneDoRys.przezroczystosc = przezr;
            daneDoRys.ZIndex = ZIndex;
            listaPolilinii.Add(daneDoRys);
        }
        public void DodajLinie(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, double gr, double przezr, int ZIndex)
        {
            daneLinia daneDoRys;
            // Scaling example with multiplier 50 and origin (400, 300): the point (2, −1) becomes
            // (2·50+400, −1·50+300) = (500, 250). Y is not flipped here, so drawing-unit Y follows
            // the canvas Y direction.
            daneDoRys.X1 = p1.X * _mnoznik + _punktZeroX;
            daneDoRys.Y1 = p1.Y * _mnoznik + _punktZeroY;
            daneDoRys.X2 = p2.X * _mnoznik + _punktZeroX;
            daneDoRys.Y2 = p2.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolor = kolor;
            daneDoRys.grubosc = gr;
            daneDoRys.przezroczystosc = przezr;
            daneDoRys.ZIndex = ZIndex;
            listaLinii.Add(daneDoRys);
        }
        /// <summary>
        /// nazwa defaults to an empty string, and only that exact value is replaced by p1.ID;
        /// passing null stores null as the name.
        /// </summary>
        public void DodajCircle(CDMPunkt p1, double R, SolidColorBrush kolorWypel, SolidColorBrush kolorObrys, double gr, double przezr, int ZIndex, string nazwa = "")
        {
            daneCircle daneDoRys;
            daneDoRys.X1 = p1.X * _mnoznik + _punktZeroX;
            daneDoRys.Y1 = p1.Y * _mnoznik + _punktZeroY;
            // Only the radius is scaled and gr is stored as given, so R 0.1 at multiplier 50 is a
            // 5 px circle whatever the line thickness.
            daneDoRys.R = R * _mnoznik;
            daneDoRys.kolorWypelnienia = kolorWypel;
            daneDoRys.kolorObrysu = kolorObrys;
            daneDoRys.grubosc = gr;
            daneDoRys.przezroczystosc = przezr;
            daneDoRys.ZIndex = ZIndex;
            daneDoRys.name = nazwa == "" ? p1.ID : nazwa;
            listaCircle.Add(daneDoRys);
        }
        /// <summary>
        /// Centre and radius are scaled as in DodajCircle. ang1, ang2 and lukDir are stored
        /// untouched, so their units and sense are whatever the reader of listaLukow expects;
        /// DodajWymiarLukowy passes the same angles to CDM.Polar as radians.
        /// </summary>
        public void DodajLuk(CDMPunkt p1, double R, double ang1, double ang2, SolidColorBrush kolor, double gr, double przezr, int ZIndex, SweepDirection lukDir)
        {
            daneLuk daneDoRys;
            daneDoRys.x = p1.X * _mnoznik + _punktZeroX;
            daneDoRys.y = p1.Y * _mnoznik + _punktZeroY;
            daneDoRys.radius = R * _mnoznik;
            daneDoRys.start_angle = ang1;
            daneDoRys.end_angle = ang2;
            daneDoRys.kolor = kolor;
            daneDoRys.grubosc = gr;
            daneDoRys.przezroczystosc = przezr;
            daneDoRys.ZIndex = ZIndex;
            daneDoRys.lukDir = lukDir;
            listaLukow.Add(daneDoRys);
        }
        /// <summary>
        /// Draws a long–short centre line segment by segment. Ldlugie is first stretched so the
        /// pattern fits the length exactly. The loop then walks from p1 along the line angle,
        /// alternating long and short dashes separated by LPrzerwa gaps, and appends each dash
        /// straight to listaLinii.
        /// </summary>
        public void DodajLinieOsiowa(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, double gr, double Ldlugie, double Lkrotkie, double LPrzerwa, double przezr, int ZIndex)
        {
            double d1 = CDM.Dist(p1, p2);
            double d2 = Lkrotkie + LPrzerwa + Ldlugie;
            // Convert.ToInt16 rounds to the nearest whole number (halves go to even), giving the
            // count of long dashes that fits best. With the 0.3/0.1/0.1 pattern used by the track
            // and vehicle methods and a length of 5: (5 + 0.1) / (0.5 + 0.1) = 8.5, which rounds
            // to 8.
            int licMin = Math.Max(1, (int)Convert.ToInt16((d1 + LPrzerwa) / (d2 + LPrzerwa))); // co najmniej jedna kreska, gdy linia krótsza niż pół cyklu
            // Stretches the long dash so that licMin long dashes, licMin − 1 short dashes and
            // 2(licMin − 1) gaps add up to d1, ending on a long dash. Continuing the example: 5.3
            // / 8 − 0.3 = 0.3625, and 8·0.3625 + 7·0.1 + 14·0.1 = 5.0.
            Ldlugie = ((d1 + Lkrotkie + 2 * LPrzerwa) / licMin) - Lkrotkie - 2 * LPrzerwa;

            double dlLini = Math.Sqrt(Math.Pow(p2.X - p1.X, 2d) + Math.Pow(p2.Y - p1.Y, 2d));
            double d = 0;// tu przechowuję długość aktualnie narysowanych kresek
            double ang = CDM.angle(p1.X, p1.Y, p2.X, p2.Y);
            double X1 = p1.X;
            double Y1 = p1.Y;
            double X2 = 0;
            double Y2 = 0;
            bool czyLong = true;
            // d counts the dash and gap lengths laid so far. The loop stops once d reaches the
            // p1–p2 length, and each pass ends by moving the start point X1,Y1 over one gap.
            while (d < dlLini)
            {
                daneLinia daneDoRys;

                if (czyLong == true)
                {
                    CDM.Polar(X1, Y1, ang, Ldlugie, ref X2, ref Y2);
                    czyLong = false;
                    d = d + Ldlugie;
                }
                else
                {
                    CDM.Polar(X1, Y1, ang, Lkrotkie, ref X2, ref Y2);
                    czyLong = true;
                    d = d + Lkrotkie;
                }
                daneDoRys.X1 = X1 * _mnoznik + _punktZeroX;
                daneDoRys.Y1 = Y1 * _mnoznik + _punktZeroY;
                daneDoRys.X2 = X2 * _mnoznik + _punktZeroX;
                daneDoRys.Y2 = Y2 * _mnoznik + _punktZeroY;
                daneDoRys.kolor = kolor;
                daneDoRys.grubosc = gr;
                daneDoRys.przezroczystosc = przezr;
                daneDoRys.ZIndex = ZIndex;
                listaLinii.Add(daneDoRys);

                // The next dash starts LPrzerwa past the end of this one. X1 and Y1 are
                // overwritten through ref, so this step must come after the current dash has been
                // scaled and stored above.
                CDM.Polar(X2, Y2, ang, LPrzerwa, ref X1, ref Y1);
                d = d + LPrzerwa;
            }
        }
        /// <summary>
        /// Evenly dashed line. The dash length is recomputed so whole dashes and gaps fill the
        /// segment; each dash is then capped at what remains before p2 and appended directly to
        /// listaLinii.
        /// </summary>
        public void DodajLiniePrzerywana(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, double gr, double DlugLini, double LPrzerwa, double przezr, int ZIndex)
        {
            double dlLini = Math.Sqrt(Math.Pow(p2.X - p1.X, 2d) + Math.Pow(p2.Y - p1.Y, 2d));
            double d = 0;// tu przechowuję długość aktualnie narysowanych kresek
            double dlKreski;
            double ang = CDM.angle(p1.X, p1.Y, p2.X, p2.Y);
            double X1 = p1.X;
            double Y1 = p1.Y;
            double X2 = 0;
            double Y2 = 0;

            double dlLini2 = CDM.Dist(p1, p2);
            // The dash count is the rounded ratio of (length + gap) to (dash + gap), with a
            // minimum of 1. Example: length 1, dash 0.3 and gap 0.1 give 1.1 / 0.4 = 2.75, which
            // rounds to 3.
            int licMin = Math.Max(1, (int)Convert.ToInt16((dlLini2 + LPrzerwa) / (DlugLini + LPrzerwa)));
            // Solves n·dash + (n − 1)·gap = length for the dash. In the example, 1.1 / 3 − 0.1 ≈
            // 0.267, and 3·0.267 + 2·0.1 = 1.0. With a single dash, the whole segment becomes one
            // line.
            DlugLini = (dlLini2 / licMin) + (LPrzerwa / licMin) - LPrzerwa;

            while (d < dlLini)
            {
                daneLinia daneDoRys;

                // Remaining distance to p2; capping DlugLini to it keeps the last dash from
                // running past p2. The cap overwrites DlugLini, so any later dash also uses the
                // shorter length.
                dlKreski = CDM.Dist(X1, Y1, p2.X, p2.Y);
                if (DlugLini > dlKreski)
                {
                    DlugLini = dlKreski;
                }
                CDM.Polar(X1, Y1, ang, DlugLini, ref X2, ref Y2);
                d = d + DlugLini;
                daneDoRys.X1 = X1 * _mnoznik + _punktZeroX;
                daneDoRys.Y1 = Y1 * _mnoznik + _punktZeroY;
                daneDoRys.X2 = X2 * _mnoznik + _punktZeroX;
                daneDoRys.Y2 = Y2 * _mnoznik + _punktZeroY;
                daneDoRys.kolor = kolor;
                daneDoRys.grubosc = gr;
                daneDoRys.przezroczystosc = przezr;
                daneDoRys.ZIndex = ZIndex;
                listaLinii.Add(daneDoRys);

                CDM.Polar(X2, Y2, ang, LPrzerwa, ref X1, ref Y1);
                d = d + LPrzerwa;
            }
        }        
        /// <summary>
        /// Only the anchor is scaled. kierPrzesB, kierPrzesH, fontSize, labW and labH are stored as
        /// given and interpreted by the reader of listaPunktow; nazwaZm, wartosc and czyDoEdycji
        /// are passed through for an editable value label.
        /// </summary>
        public void DodajLabel(CDMPunkt p, SolidColorBrush kolor, string nazwaZm, string wartosc, bool czyDoEdycji, double kierPrzesB, double kierPrzesH, int ZIndex, 
                                double opacity = 1, double fontSize = 12, double labW = 70, double labH = 20)
        {
            daneLabel daneDoRys;
            daneDoRys.X = p.X * _mnoznik + _punktZeroX;
            daneDoRys.Y = p.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolor = kolor;
            daneDoRys.nazwaZmiennej = nazwaZm;
            daneDoRys.wartosc = wartosc;
            daneDoRys.kierPrzesB = kierPrzesB;
            daneDoRys.kierPrzesH = kierPrzesH;
            daneDoRys.czyDoEdycji = czyDoEdycji;
            daneDoRys.ZIndex = ZIndex;
            daneDoRys.opacity = opacity;
            daneDoRys.fontSize = fontSize;
            daneDoRys.labW = labW;
            daneDoRys.labH = labH;
            listaPunktow.Add(daneDoRys);
        }
        /// <summary>
        /// Plain text label used for the axis letters in the coordinate-system methods; as in
        /// DodajLabel, only the anchor point is scaled.
        /// </summary>
        public void DodajLabel2(CDMPunkt p, SolidColorBrush kolor, string tekst, double kierPrzesB, double kierPrzesH, double fontSize, int ZIndex)
        {
            daneLabel2 daneDoRys;
            daneDoRys.X = p.X * _mnoznik + _punktZeroX;
            daneDoRys.Y = p.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolor = kolor;
            daneDoRys.tekst = tekst;
            daneDoRys.fontSize = fontSize;
            daneDoRys.kierPrzesB = kierPrzesB;
            daneDoRys.kierPrzesH = kierPrzesH;
            daneDoRys.ZIndex = ZIndex;
            listaPunktow2.Add(daneDoRys);
        }
        /// <summary>
        /// Load label placed by DodajStrzalke, DodajMomentSkupiony and DodajSileRozlozona. It
        /// differs from the other labels in scaling its horizontal offset.
        /// </summary>
        public void DodajLabel3(CDMPunkt p, SolidColorBrush kolorTekstu, SolidColorBrush kolorTla, double fontSize, string nazwaObc, string wartosc, 
                                double kierPrzesB, double kierPrzesH, int ZIndex, string tekstOpcj = "", string NarzuconaJednostka = "", string nazwa = "")
        {
            daneLabel3 daneDoRys;
            daneDoRys.X = p.X * _mnoznik + _punktZeroX;
            daneDoRys.Y = p.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolorTekstu = kolorTekstu;
            daneDoRys.kolorTla = kolorTla;
            daneDoRys.nazwaObc = nazwaObc;
            daneDoRys.wartosc = wartosc;
            daneDoRys.fontSize = fontSize;
            //tu kierPrzesB mnozymy przez mnoznik -- to pozwala przesunąc na potrzeby taboru przy przekroju poprzecznym b o 2.95 zmiast o udoać metra i miec przy tym dobre przeliczenie jednostek skalowe
            //przykładowo jesli chce miec przsunięcie o 2.95 ale skala difera od 1:1 to im mniejsza skala tym mniej muszę przesunąć bo efekt bidzie bardziej widoczny
            daneDoRys.kierPrzesB = kierPrzesB * _mnoznik; 
            // The vertical offset is stored unscaled: at multiplier 50, a kierPrzesB of 2.95
            // becomes 147.5 while a kierPrzesH of 2.95 stays 2.95.
            daneDoRys.kierPrzesH = kierPrzesH;
            daneDoRys.ZIndex = ZIndex;
            daneDoRys.tekstOpcjonalny = tekstOpcj;
            daneDoRys.narzuconaJednostkaOpcj = NarzuconaJednostka;
            daneDoRys.nazwa = nazwa;
            listaPunktow3.Add(daneDoRys);
        }
        /// <summary>
        /// Text box anchored at the scaled point. B, H, Luz and grRamki are stored as given,
        /// without the multiplier, and nazwa defaults to an empty string.
        /// </summary>
        public void DodajTekst(CDMPunkt p, SolidColorBrush kolorTekstu, SolidColorBrush kolorTla, SolidColorBrush kolorRamki, double Opacity, double fontSize,
            string tekst, double B, double H, int grRamki, double luz, HorizontalAlignment hAlign, VerticalAlignment vAlign, int ZIndex, string nazwa = "")
        {

            daneTekstu daneDoRys;
            daneDoRys.X = p.X * _mnoznik + _punktZeroX;
            daneDoRys.Y = p.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolorTekstu = kolorTekstu;
            daneDoRys.kolorTla = kolorTla;
            daneDoRys.kolorRamki = kolorRamki;
            daneDoRys.Opacity = Opacity;
            daneDoRys.fontSize = fontSize;
            daneDoRys.B = B;
            daneDoRys.H = H;
            daneDoRys.Luz = luz;
            daneDoRys.grRamki = grRamki;
            daneDoRys.HorizontalAlignment = hAlign;
            daneDoRys.VerticalAlignment = vAlign;
            daneDoRys.tekst = tekst;
            daneDoRys.ZIndex = ZIndex;
            daneDoRys.nazwa = nazwa;
            listaTekstow.Add(daneDoRys);
        }
        /// <summary>
        /// Same as DodajTekst, except that X is moved left by half the box width, so a box B pixels
        /// wide is centred horizontally on the point. The composite methods use this variant for
        /// their captions and values.
        /// </summary>
        public void DodajTekst1(CDMPunkt p, SolidColorBrush kolorTekstu, SolidColorBrush kolorTla, SolidColorBrush kolorRamki, double Opacity, double fontSize,
            string tekst, double B, double H, int grRamki, double luz, HorizontalAlignment hAlign, VerticalAlignment vAlign, int ZIndex)
        {

            daneTekstu daneDoRys;
            daneDoRys.X = p.X * _mnoznik + _punktZeroX - B / 2;
            daneDoRys.Y = p.Y * _mnoznik + _punktZeroY;
            daneDoRys.kolorTekstu = kolorTekstu;
            daneDoRys.kolorTla = kolorTla;
            daneDoRys.kolorRamki = kolorRamki;
            daneDoRys.Opacity = Opacity;
            daneDoRys.fontSize = fontSize;
            daneDoRys.B = B;
            daneDoRys.H = H;
            daneDoRys.Luz = luz;
            daneDoRys.grRamki = grRamki;
            daneDoRys.HorizontalAlignment = hAlign;
            daneDoRys.VerticalAlignment = vAlign;
            daneDoRys.tekst = tekst;
            daneDoRys.ZIndex = ZIndex;
            // Unlike DodajTekst, which stores the caller's name or an empty string, this variant
            // always stores null.
            daneDoRys.nazwa = null;
            listaTekstow.Add(daneDoRys);
        }
        /// <summary>
        /// Arrowhead with its tip at p1, pointing along ang in radians. angGrot is the full opening
        /// angle in degrees and LGrot the side length in drawing units. Grot.Otwarty adds two
        /// lines, Grot.Zamkniety adds a filled triangle, and any other Grot value adds nothing.
        /// </summary>
        public void DodajGrot(Grot rodzajGrotu, CDMPunkt p1, double ang, double angGrot, double LGrot, SolidColorBrush kolorLin, SolidColorBrush kolorWyp, 
                                double gr, double przezr, int ZIndex)
        {
            // The two back corners lie at ang − π ± half the opening, behind the tip. Example: ang
            // 0 and angGrot 30 put them at 180° + 15° and 180° − 15°, each LGrot from p1.
            CDMPunkt p2Grotu = CDM.Polar(p1, ang - Math.PI + CDM.Deg_Rad(angGrot) / 2, LGrot, false, "");
            CDMPunkt p3Grotu = CDM.Polar(p1, ang - Math.PI - CDM.Deg_Rad(angGrot) / 2, LGrot, false, "");

            // Both kinds share the corner points computed above, so an open and a closed head of
            // the same size cover the same outline.
            switch (rodzajGrotu)
            {
                case Grot.Otwarty:
                    DodajLinie(p1, p2Grotu, kolorLin, gr, przezr, ZIndex);
                    DodajLinie(p1, p3Grotu, kolorLin, gr, przezr, ZIndex);
                    break;
                case Grot.Zamkniety:
                    CDMKolekcjaPunktow punktyGrotu = new CDMKolekcjaPunktow();
                    punktyGrotu.Add(p1);
                    punktyGrotu.Add(p2Grotu);
                    punktyGrotu.Add(p3Grotu);
                    DodajPoligon(punktyGrotu, kolorWyp, kolorLin, gr, przezr, ZIndex);
                    break;
            }
        }
        /// <summary>
        /// Axis arrow with its head at p1 and its shaft back to p2; CDM.angle(p2, p1) gives the
        /// head direction. The head length of 0.30 is multiplied by skala only when skala is not 1,
        /// and the head opening is 30°.
        /// </summary>
        public void DodajStrzalkeUkladuWsp(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, double gr, int ZIndex, double skala = 1)
        {
            double lgrot = 0.30;
            if (skala != 1)
            {
                lgrot = lgrot * skala;
            }

            DodajGrot(Grot.Zamkniety, p1, CDM.angle(p2, p1), 30, lgrot, kolor, kolor, gr, 1, ZIndex);
            DodajLinie(p1, p2, kolor, gr, 1, ZIndex);
        }
        /// <summary>
        /// Two concentric filled circles at p1, of radius 0.16·skala and 0.02·skala. The small one
        /// gets ZIndex + 20 and the large one ZIndex + 10, so the dot stays above the circle and
        /// both stay above the arrows drawn at ZIndex.
        /// </summary>
        public void DodajGrotOdCzola(CDMPunkt p1, SolidColorBrush kolor, int ZIndex, double skala = 1)
        {
            double R1 = 0.16;//promien kolka
            double R2 = 0.02;//promien kolka wewnętrznego
            if (skala != 1)
            {
                R1 = R1 * skala;
                R2 = R2 * skala;
            }
            DodajCircle(p1, R1, kolor, kolor, 0.2, 1, ZIndex + 10);
            DodajCircle(p1, R2, kolor, System.Windows.Media.Brushes.Black, 0.2, 1, ZIndex + 20);
        }
        /// <summary>
        /// Labelled load arrow: a closed head at p1, a shaft to p2, and a DodajLabel3 at
        /// CDM.Symetria of p2 and p1 shifted by LGrot with PolarP, so the label position depends on
        /// the head length. The optional strings and the name go straight through to DodajLabel3.
        /// </summary>
        public void DodajStrzalke(CDMPunkt p1, CDMPunkt p2, double LGrot, SolidColorBrush kolor, SolidColorBrush kolorTlaLab, double LabelfontSize, double LabX,
                                    double LabY, string nazwaObc, string wartosc, double gr, int ZIndex, string Opcj = "", string NarzuconaJednostka = "", double przezr = 1, string nazwa = "")
        {
            DodajGrot(Grot.Zamkniety, p1, CDM.angle(p2, p1), 30, LGrot, kolor, kolor, gr, przezr, ZIndex);
            DodajLinie(p1, p2, kolor, gr, przezr, ZIndex);
            DodajLabel3(CDM.Symetria(p1.PolarP(LGrot), p2), kolor, kolorTlaLab, LabelfontSize, nazwaObc, wartosc, LabX, LabY, ZIndex, Opcj, NarzuconaJednostka, nazwa);
        }
        /// <summary>
        /// Unlabelled form of DodajStrzalke; the distributed-load methods call it once per arrow.
        /// </summary>
        public void DodajStrzalke2(CDMPunkt p1, CDMPunkt p2, double LGrot, SolidColorBrush kolor, double gr, double przezr, int ZIndex)
        {
            DodajGrot(Grot.Zamkniety, p1, CDM.angle(p2, p1), 30, LGrot, kolor, kolor, gr, przezr, ZIndex);
            DodajLinie(p1, p2, kolor, gr, przezr, ZIndex);
        }
        /// <summary>
        /// Row of friction arrows along p1→p2. Each arrow is a line of fixed length 0.5 with one
        /// barb at its start, turned 30° from the line and a quarter of the arrow long. The count
        /// is how many arrow-plus-gap units of 0.625 fit; the gap is then widened so the first
        /// arrow starts at p1 and the last ends at p2.
        /// </summary>
        public void DodajZestawStrzalekTarcia(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, double gr, int ZIndex)
        {
            double dlugoscStrzalki = 0.5; //w metrach
            double przerwa = 0.25 * dlugoscStrzalki;
            double dlLini = CDM.Dist(p1, p2);
            double kat = CDM.angle(p1, p2);
            int liczbaStrzalek = (int)(dlLini / (dlugoscStrzalki + przerwa));
            if (liczbaStrzalek > 1)
            {
                // Example: a length of 2 gives (int)(2 / 0.625) = 3 arrows and a gap of (2 − 1.5)
                // / 2 = 0.25. The arrows start at 0, 0.75 and 1.5, and the last ends at 2.
                przerwa = (dlLini - liczbaStrzalek * dlugoscStrzalki) / (liczbaStrzalek - 1);
            }
            // A zero length adds nothing. A length that fits at most one arrow gets a single arrow
            // stretched over the whole length, with a barb a quarter of that length.
            if (dlLini == 0)
            {
                //nic nie rob
            }
            else if (dlLini < dlugoscStrzalki || liczbaStrzalek <= 1)
            {
                DodajLinie(p1, CDM.Polar(p1, kat, dlLini), kolor, gr, 1, ZIndex);
                DodajLinie(p1, CDM.Polar(p1, kat - Math.PI / 6, 0.25 * dlLini), kolor, gr, 1, ZIndex);
            }
            else if (liczbaStrzalek == 2 && dlLini > 3.0 * dlugoscStrzalki)
            {
                // Two arrows occur for lengths from 1.25 up to 1.875; above 1.5 they are replaced
                // by three shorter arrows of 0.4. Example: a length of 1.7 gives a gap of (1.7 −
                // 1.2) / 2 = 0.25, with arrows at 0, 0.65 and 1.3, the last ending at 1.7.
                liczbaStrzalek = 3;
                dlugoscStrzalki = 0.8 * dlugoscStrzalki;
                przerwa = (dlLini - liczbaStrzalek * dlugoscStrzalki) / (liczbaStrzalek - 1);
                for (int i = 0; i < liczbaStrzalek; i++)
                {
                    DodajLinie(p1, CDM.Polar(p1, kat, dlugoscStrzalki), kolor, gr, 1, ZIndex);
                    DodajLinie(p1, CDM.Polar(p1, kat - Math.PI / 6, 0.25 * dlugoscStrzalki), kolor, gr, 1, ZIndex);
                    p1 = CDM.Polar(p1, kat, (dlugoscStrzalki + przerwa));
                }
            }
            else
            {
                // General case. p1 is a local parameter reassigned to each next start point, so
                // the caller's variable is not changed.
                for (int i = 0; i < liczbaStrzalek; i++)
                {
                    DodajLinie(p1, CDM.Polar(p1, kat, dlugoscStrzalki), kolor, gr, 1, ZIndex);
                    DodajLinie(p1, CDM.Polar(p1, kat - Math.PI / 6, 0.25 * dlugoscStrzalki), kolor, gr, 1, ZIndex);
                    p1 = CDM.Polar(p1, kat, (dlugoscStrzalki + przerwa));
                }
            }

        }
        /// <summary>
        /// Distributed load drawn as arrows of height wys_obc standing on p1→p2, with their heads
        /// on the line and a line joining their tails. The head length is a quarter of the height,
        /// and the arrow count is chosen so the spacing is about 1.5 head widths.
        /// </summary>
        public void DodajObcRozlozoneLiniowo(CDMPunkt p1, CDMPunkt p2, double wys_obc, SolidColorBrush kolor, string wartosc, double gr, double przezr, int ZIndex)
        {
            // BGrot is 2·lgrot·tan 30°. For example, wys_obc 1 gives lgrot 0.25 and BGrot ≈ 0.289,
            // so the target spacing is ≈ 0.433.
            double lgrot = 0.25 * wys_obc;
            double BGrot = 2 * lgrot * Math.Tan(30 * Math.PI / 180);
            double dlLini = CDM.Dist(p1, p2);
            if (dlLini == 0)
            {
                //nic nie rob
            }
            else
            {
                double kat = CDM.angle(p1, p2);
                double kBez = CDM.angle(p1, p2) - Math.PI / 2;

                //rysuj kreski pionowe - na skrajach

                double liczbaStrzalek = Math.Round(dlLini / (1.5 * BGrot));
                // The arrow count includes both end arrows, so the spacing is length / (count −
                // 1). Example: a length of 2 with the target spacing above gives round(4.62) = 5
                // arrows, 0.5 apart, at 0, 0.5, 1, 1.5 and 2.
                double rozstawStrzalek = dlLini / (liczbaStrzalek - 1);
                double odlStrzalki = (dlLini / (liczbaStrzalek - 1));

                // The two end arrows are drawn first; the loop then adds count − 2 inner ones,
                // starting one spacing from p1. The tails lie wys_obc from each base point in
                // direction kBez, the line angle minus π/2.
                DodajStrzalke2(p1, CDM.Polar(p1, kBez, wys_obc), lgrot, kolor, gr, przezr, ZIndex);
                DodajStrzalke2(p2, CDM.Polar(p2, kBez, wys_obc), lgrot, kolor, gr, przezr, ZIndex);
                if (liczbaStrzalek > 2)
                {
                    for (int i = 0; i < liczbaStrzalek - 2; i++)
                    {
                        CDMPunkt p = CDM.Polar(p1, kat, odlStrzalki);
                        DodajStrzalke2(p, CDM.Polar(p, kBez, wys_obc), lgrot, kolor, gr, przezr, ZIndex);
                        odlStrzalki = odlStrzalki + rozstawStrzalek;
                    }
                }
                // Line through the arrow tails, parallel to p1→p2 at distance wys_obc on the kBez
                // side.
                DodajLinie(CDM.Polar(p1, kBez, wys_obc), CDM.Polar(p2, kBez, wys_obc), kolor, gr, przezr, ZIndex);
            }
        }
        /// <summary>
        /// Same layout as DodajObcRozlozoneLiniowo, but the caller sets the head length Lgrot and
        /// width Bgrot directly instead of deriving them from the load height; the spacing is again
        /// about 1.5·Bgrot.
        /// </summary>
        public void DodajObcRozlozoneLiniowo2(CDMPunkt p1, CDMPunkt p2, double wys_obc, double Lgrot, double Bgrot, SolidColorBrush kolor, double gr, double przezr, int ZIndex)
        {
            double dlLini = CDM.Dist(p1, p2);
            if (dlLini == 0)
            {
                //nic nie rob
            }
            else
            {
                double kat = CDM.angle(p1, p2);
                double kBez = CDM.angle(p1, p2) - Math.PI / 2;

                //rysuj kreski pionowe - na skrajach


                double liczbaStrzalek = Math.Round(dlLini / (1.5 * Bgrot));
                double rozstawStrzalek = dlLini / (liczbaStrzalek - 1);
                double odlStrzalki = (dlLini / (liczbaStrzalek - 1));

                DodajStrzalke2(p1, CDM.Polar(p1, kBez, wys_obc), Lgrot, kolor, gr, przezr, ZIndex);
                DodajStrzalke2(p2, CDM.Polar(p2, kBez, wys_obc), Lgrot, kolor, gr, przezr, ZIndex);
                if (liczbaStrzalek > 2)
                {
                    for (int i = 0; i < liczbaStrzalek - 2; i++)
                    {
                        CDMPunkt p = CDM.Polar(p1, kat, odlStrzalki);
                        DodajStrzalke2(p, CDM.Polar(p, kBez, wys_obc), Lgrot, kolor, gr, przezr, ZIndex);
                        odlStrzalki = odlStrzalki + rozstawStrzalek;
                    }
                }
                DodajLinie(CDM.Polar(p1, kBez, wys_obc), CDM.Polar(p2, kBez, wys_obc), kolor, gr, przezr, ZIndex);
            }
        }
        /// <summary>
        /// Zigzag of liczbaKresek connected strokes, each starting where the previous one ended.
        /// kat_deg is in degrees and becomes π − kat in radians.
        /// </summary>
        public void Dodaj1sprezynke(CDMPunkt p1, double kat_deg, double dlKreski, int liczbaKresek, SolidColorBrush kolor, double gr, int ZIndex)
        {
            CDMPunkt parent = p1;
            double ang = Math.PI - kat_deg * Math.PI / 180;//kat w radianach
            CDMPunkt child;
            for (int i = 0; i < liczbaKresek; i++)
            {
                child = CDM.Polar(parent, ang, dlKreski);
                DodajLinie(parent, child, kolor, gr, 1, ZIndex);
                // After every stroke both the angle and the length change sign, so successive
                // strokes alternate direction and the chain zigzags instead of running straight.
                ang = -ang;
                parent = child;
                dlKreski = -dlKreski;
            }
        }
        /// <summary>
        /// Row of liczbaSpr springs drawn by Dodaj1sprezynke, spaced rozstawSpr apart along
        /// katRysKolejnychSprez, which goes to CDM.Polar as radians. Springs whose offset from p1
        /// is below LNieaktyw are drawn gray.
        /// </summary>
        public void DodajZestawSprezynek(CDMPunkt p1, double rozstawSpr, double katRysKolejnychSprez, int liczbaSpr, double LNieaktyw, double kat_deg, double dlKreski, int liczbaKresek, SolidColorBrush kolor, double gr, int ZIndex)
        {
            SolidColorBrush kol;
            SolidColorBrush szary = System.Windows.Media.Brushes.Gray;

            // The first spring sits at offset 0, so it is gray whenever LNieaktyw is positive.
            // Example: spacing 0.5, LNieaktyw 1.2 and five springs give gray at 0, 0.5 and 1.0 and
            // kolor at 1.5 and 2.0.
            if (LNieaktyw <= 0)
            {
                kol = kolor;
            }
            else
            {
                kol = szary;
            }
            Dodaj1sprezynke(p1, kat_deg, dlKreski, liczbaKresek, kol, gr, ZIndex);
            double kluz = rozstawSpr;
            for (int i = 1; i < liczbaSpr; i++)
            {
                if (kluz < LNieaktyw)
                {
                    kol = szary;
                }
                else
                {
                    kol = kolor;
                }
                Dodaj1sprezynke(CDM.Polar(p1, katRysKolejnychSprez, kluz), kat_deg, dlKreski, liczbaKresek, kol, gr, ZIndex);
                kluz = kluz + rozstawSpr;
            }
        }
        /// <summary>
        /// Like DodajZestawSprezynek, with a second gray zone at the far end: offsets above
        /// startNieaktywPrzod are gray when it is positive, and zero or less turns that zone off.
        /// The first spring only checks LNieaktywTyl.
        /// </summary>
        public void DodajZestawSprezynek2(CDMPunkt p1, double rozstawSpr, double katRysKolejnychSprez, int liczbaSpr, double LNieaktywTyl, double startNieaktywPrzod,
                                            double kat_deg, double dlKreski, int liczbaKresek, SolidColorBrush kolor, double gr, int ZIndex)
        {
            SolidColorBrush kol;
            SolidColorBrush szary = System.Windows.Media.Brushes.Gray;

            if (LNieaktywTyl <= 0)
            {
                kol = kolor;
            }
            else
            {
                kol = szary;
            }
            Dodaj1sprezynke(p1, kat_deg, dlKreski, liczbaKresek, kol, gr, ZIndex);
            double kluz = rozstawSpr;
            for (int i = 1; i < liczbaSpr; i++)
            {
                if (kluz < LNieaktywTyl)
                {
                    kol = szary;
                }
                else
                {
                    // Example: spacing 0.5, LNieaktywTyl 0, startNieaktywPrzod 1.2 and five
                    // springs give kolor at 0, 0.5 and 1.0 and gray at 1.5 and 2.0. Where both
                    // zones would apply, the rear check runs first and makes the spring gray.
                    if (startNieaktywPrzod > 0 && kluz > startNieaktywPrzod) kol = szary;
                    else
                        kol = kolor;
                }
                Dodaj1sprezynke(CDM.Polar(p1, katRysKolejnychSprez, kluz), kat_deg, dlKreski, liczbaKresek, kol, gr, ZIndex);
                kluz = kluz + rozstawSpr;
            }
        }
        /// <summary>
        /// Coordinate-system symbol at p1, with axes along fixed directions chosen by kier; the
        /// default case matches Dol. Each in-plane axis is an arrow from p1 with its head at the
        /// far end, and the remaining axis is shown at p1 by DodajGrotOdCzola. With
        /// OsieJakoStrzalki.XY the arrows are X (blue) and Y (green) and Z (red) is at p1;
        /// otherwise the arrows are X and Z and Y is at p1.
        /// </summary>
        public void DodajUkladWsp(CDMPunkt p1, KierOsiX kier, OsieJakoStrzalki osie, GrotCzyLotka strona, bool czyOznOsi, int ZIndex, double skala = 1)
        {
            // The axis length, the value 2 passed on as line thickness and the letter font size
            // all scale with skala. For example, skala 0.5 gives axes 0.5 long, thickness 1 and a
            // font size of 7.5.
            double D = 1;//dlugosc w pionie przy literce Y //dlugosc w poziomie przy literce X
            double lgrot = 2;
            double Literki = 15;
            D = skala * D;
            lgrot = skala * lgrot;
            Literki = skala * Literki;

            CDMPunkt Xarrow = new CDMPunkt();
            CDMPunkt Yarrow = new CDMPunkt();
            CDMPunkt Zarrow = new CDMPunkt();

            switch (kier)
            {
                case KierOsiX.Dol:
                    Xarrow = p1.PolarD(D);
                    if (osie == OsieJakoStrzalki.XY)
                    {
                        Yarrow = p1.PolarP(D);
                    }
                    else
                    {
                        Zarrow = p1.PolarL(D);
                    }
                    break;
                case KierOsiX.Gora:
                    Xarrow = p1.PolarG(D);
                    if (osie == OsieJakoStrzalki.XY)
                    {
                        Yarrow = p1.PolarL(D);
                    }
                    else
                    {
                        Zarrow = p1.PolarP(D);
                    }
                    break;
                case KierOsiX.Prawo:
                    Xarrow = p1.PolarP(D);
                    if (osie == OsieJakoStrzalki.XY)
                    {
                        Yarrow = p1.PolarG(D);
                    }
                    else
                    {
                        Zarrow = p1.PolarD(D);
                    }
                    break;
                case KierOsiX.Lewo:
                    Xarrow = p1.PolarL(D);
                    if (osie == OsieJakoStrzalki.XY)
                    {
                        Yarrow = p1.PolarD(D);
                    }
                    else
                    {
                        Zarrow = p1.PolarG(D);
                    }
                    break;

                default:
                    Xarrow = p1.PolarD(D);
                    if (osie == OsieJakoStrzalki.XY)
                    {
                        Yarrow = p1.PolarP(D);
                    }
                    else
                    {
                        Zarrow = p1.PolarL(D);
                    }
                    break;
            }
            // Head at Xarrow, shaft back to p1. The thickness passed is lgrot, and skala also
            // scales the head inside DodajStrzalkeUkladuWsp.
            DodajStrzalkeUkladuWsp(Xarrow, p1, System.Windows.Media.Brushes.Blue, lgrot, ZIndex, skala);


            // The switch sets only the point for the chosen mode; the other keeps its default
            // CDMPunkt and is never drawn. Label offsets are fixed for each mode and are not
            // scaled.
            if (osie == OsieJakoStrzalki.XY)
            {
                DodajGrotOdCzola(p1, System.Windows.Media.Brushes.Red, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Yarrow, p1, System.Windows.Media.Brushes.Green, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, System.Windows.Media.Brushes.Red, "Z", -1, -1.5, Literki, ZIndex);
                    DodajLabel2(Yarrow, System.Windows.Media.Brushes.Green, "Y", -0.5, -1.5, Literki, ZIndex);
                    DodajLabel2(Xarrow, System.Windows.Media.Brushes.Blue, "X", -1, -1, Literki, ZIndex);
                }



            }
            else
            {
                DodajGrotOdCzola(p1, System.Windows.Media.Brushes.Green, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Zarrow, p1, System.Windows.Media.Brushes.Red, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, System.Windows.Media.Brushes.Green, "Y", 0.5, 0.3, Literki, ZIndex);
                    DodajLabel2(Zarrow, System.Windows.Media.Brushes.Red, "Z", 0.5, 0, Literki, ZIndex);
                    DodajLabel2(Xarrow, System.Windows.Media.Brushes.Blue, "X", 0, 0.3, Literki, ZIndex);
                }

            }
        }
        /// <summary>
        /// Same symbol as DodajUkladWsp, but X points along any angle katX in radians, Y along katX
        /// − π/2 and Z along katX + π/2. Example: katX 0 puts X along 0 and Y along −π/2.
        /// </summary>
        public void DodajUkladWsp2(CDMPunkt p1, double katX, OsieJakoStrzalki osie, GrotCzyLotka strona, bool czyOznOsi, int ZIndex, double skala = 1)
        {
            double D = 1;//dlugosc w pionie przy literce Y //dlugosc w poziomie przy literce X
            double lgrot = 2;
            double Literki = 15;
            D = skala * D;
            lgrot = skala * lgrot;
            Literki = skala * Literki;

            CDMPunkt Xarrow = new CDMPunkt();
            CDMPunkt Yarrow = new CDMPunkt();
            CDMPunkt Zarrow = new CDMPunkt();

            Xarrow = CDM.Polar(p1, katX, D);

            if (osie == OsieJakoStrzalki.XY)
            {
                Yarrow = CDM.Polar(p1, (-Math.PI / 2) + katX, D);
            }
            else
            {
                Zarrow = CDM.Polar(p1, katX + Math.PI / 2, D);
            }
            DodajStrzalkeUkladuWsp(Xarrow, p1, System.Windows.Media.Brushes.Blue, lgrot, ZIndex, skala);

            if (osie == OsieJakoStrzalki.XY)
            {
                DodajGrotOdCzola(p1, System.Windows.Media.Brushes.Red, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Yarrow, p1, System.Windows.Media.Brushes.Green, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, System.Windows.Media.Brushes.Red, "Z", -1, -1.5, Literki, ZIndex);
                    DodajLabel2(Yarrow, System.Windows.Media.Brushes.Green, "Y", -0.5, -1.5, Literki, ZIndex);
                    DodajLabel2(Xarrow, System.Windows.Media.Brushes.Blue, "X", -1, -1, Literki, ZIndex);
                }

            }
            else
            {
                DodajGrotOdCzola(p1, System.Windows.Media.Brushes.Green, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Zarrow, p1, System.Windows.Media.Brushes.Red, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, System.Windows.Media.Brushes.Green, "Y", 0.5, 0.3, Literki, ZIndex);
                    DodajLabel2(Zarrow, System.Windows.Media.Brushes.Red, "Z", 0.5, 0, Literki, ZIndex);
                    DodajLabel2(Xarrow, System.Windows.Media.Brushes.Blue, "X", 0, 0.3, Literki, ZIndex);
                }

            }
        }
        /// <summary>
        /// Form of DodajUkladWsp2 drawn in a single colour, with dodatekDoOznOsi appended to each
        /// axis letter; a suffix of "1" turns "X" into "X1".
        /// </summary>
        public void DodajUkladWsp3(CDMPunkt p1, double katX, OsieJakoStrzalki osie, GrotCzyLotka strona, bool czyOznOsi, string dodatekDoOznOsi, 
                                    SolidColorBrush kolor, int ZIndex, double skala = 1)
        {
            double D = 1;//dlugosc w pionie przy literce Y //dlugosc w poziomie przy literce X
            double lgrot = 2;
            double Literki = 15;
            D = skala * D;
            lgrot = skala * lgrot;
            Literki = skala * Literki;

            CDMPunkt Xarrow = new CDMPunkt();
            CDMPunkt Yarrow = new CDMPunkt();
            CDMPunkt Zarrow = new CDMPunkt();

            Xarrow = CDM.Polar(p1, katX, D);

            if (osie == OsieJakoStrzalki.XY)
            {
                Yarrow = CDM.Polar(p1, (-Math.PI / 2) + katX, D);
            }
            else
            {
                Zarrow = CDM.Polar(p1, katX + Math.PI / 2, D);
            }
            DodajStrzalkeUkladuWsp(Xarrow, p1, kolor, lgrot, ZIndex, skala);

            if (osie == OsieJakoStrzalki.XY)
            {
                DodajGrotOdCzola(p1, kolor, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Yarrow, p1, kolor, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, kolor, "Z" + dodatekDoOznOsi, -1, -1.5, Literki, ZIndex);
                    DodajLabel2(Yarrow, kolor, "Y" + dodatekDoOznOsi, -0.5, -1.5, Literki, ZIndex);
                    DodajLabel2(Xarrow, kolor, "X" + dodatekDoOznOsi, -1, -1, Literki, ZIndex);
                }

            }
            else
            {
                DodajGrotOdCzola(p1, kolor, ZIndex, skala);
                DodajStrzalkeUkladuWsp(Zarrow, p1, kolor, lgrot, ZIndex, skala);

                if (czyOznOsi)
                {
                    DodajLabel2(p1, kolor, "Y" + dodatekDoOznOsi, 0.5, 0.3, Literki, ZIndex);
                    DodajLabel2(Zarrow, kolor, "Z" + dodatekDoOznOsi, 0.5, 0, Literki, ZIndex);
                    DodajLabel2(Xarrow, kolor, "X" + dodatekDoOznOsi, 0, 0.3, Literki, ZIndex);
                }

            }
        }
        /// <summary>
        /// Fixed-end bar: the bar p1→p2, a base line of total width szerUtw made of two half-width
        /// lines from p1 (PolarP and PolarL), and short hatch ticks.
        /// </summary>
        public void DodajSchematPretaUtwierdzonego(CDMPunkt p1, CDMPunkt p2, double szerUtw,//szerUtw == <0,99;0,25> jesli wiecej to sie sa podpory nad soba
                                                    SolidColorBrush kolor, double gr, double przezr, int ZIndex)
        {
            DodajLinie(p1, p2, kolor, gr, przezr, ZIndex);
            DodajLinie(p1, p1.PolarP(0.5 * szerUtw), kolor, gr, przezr, ZIndex);
            DodajLinie(p1, p1.PolarL(0.5 * szerUtw), kolor, gr, przezr, ZIndex);
            // The tick count is the whole number of 0.2 steps in the width, spread so the first
            // and last ticks sit at the two ends. Example: szerUtw 0.6 gives 3 ticks, 0.3 apart,
            // at −0.3, 0 and +0.3 from p1.X. Widths under 0.2 give no ticks.
            double liczbaSztyczek = (int)(szerUtw / 0.2);
            double rozstawSztyczek = szerUtw / (liczbaSztyczek - 1);
            // A new point, offset 0.1 in Y from p1, so moving its X in the loop leaves p1
            // unchanged. Each tick is 0.2 long at 3π/4.
            CDMPunkt pSztycz = new CDMPunkt(p1.X - 0.5 * szerUtw, p1.Y + 0.1);
            for (int i = 0; i < liczbaSztyczek; i++)
            {
                DodajLinie(pSztycz, CDM.Polar(pSztycz, Math.PI * 3 / 4, 0.2), kolor, gr, przezr, ZIndex);
                pSztycz.X = pSztycz.X + rozstawSztyczek;
            }
        }        
        /// <summary>
        /// Vehicle outline: four rows of wheel pairs and a 3.8 × 5 body rectangle laid out around
        /// (0, 0) in metres, rotated by kat1 and moved to pktWst, plus a dashed centre line. Every
        /// part uses fixed colours and ZIndex 1.
        /// </summary>
        public void DodajPojazdKzGory(CDMPunkt pktWst, double kat) //kat 90 st to widok od srodku szyn
        {
            // kat is in degrees: 90 gives kat1 = 0, meaning no rotation, and 60 gives kat1 = 30°
            // expressed in radians.
            double kat1 = (Math.PI / 2) - CDM.Deg_Rad(kat);

            double Y1 = 1.8;//wszystko w metrach
            double X1 = -1.35;

            double Y2 = 1.8;
            double X2 = 1.35;
            // Rows at Y = 1.8, 0.6, −0.6 and −1.8, with wheels at X = ±1.35; Y drops by 1.2 on
            // each pass.
            for (int i = 0; i < 4; i++)
            {
                //Wheels
                CDMPunkt p1 = new CDMPunkt(X1, Y1);
                CDMPunkt p2 = new CDMPunkt(X2, Y2);

                // Rotation of (x, y) by kat1 about (0, 0) before translating by pktWst: x' = x·cos
                // − y·sin and y' = x·sin + y·cos. Example: kat1 = π/2 turns (1.35, 1.8) into
                // (−1.8, 1.35).
                double x1prim = p1.X * Math.Cos(kat1) - p1.Y * Math.Sin(kat1);
                double y1prim = p1.X * Math.Sin(kat1) + p1.Y * Math.Cos(kat1);

                double x2prim = p2.X * Math.Cos(kat1) - p2.Y * Math.Sin(kat1);
                double y2prim = p2.X * Math.Sin(kat1) + p2.Y * Math.Cos(kat1);

                var tempP1 = new CDMPunkt(x1prim + pktWst.X, y1prim + pktWst.Y);
                var tempP2 = new CDMPunkt(x2prim + pktWst.X, y2prim + pktWst.Y);

                // Each wheel is two 0.3 strokes from its centre in opposite senses along kat1,
                // giving a 0.6 bar drawn 10 thick.
                DodajLinie(tempP1, CDM.Polar(tempP1, kat1, 0.3), System.Windows.Media.Brushes.Black, 10, 1, 1);
                DodajLinie(tempP1, CDM.Polar(tempP1, kat1, -0.3), System.Windows.Media.Brushes.Black, 10, 1, 1);

                DodajLinie(tempP2, CDM.Polar(tempP2, kat1, 0.3), System.Windows.Media.Brushes.Black, 10, 1, 1);
                DodajLinie(tempP2, CDM.Polar(tempP2, kat1, -0.3), System.Windows.Media.Brushes.Black, 10, 1, 1);

                Y1 -= 1.2;
                Y2 -= 1.2;
            }

            //Car

            CDMPunkt pr1 = new CDMPunkt(-1.9, 2.5);
            // Body corners at X ±1.9 and Y ±2.5 are listed in order around the rectangle, then
            // rotated and moved the same way as the wheels.
            CDMPunkt pr2 = new CDMPunkt(-1.9, -2.5);
            CDMPunkt pr3 = new CDMPunkt(1.9, -2.5);
            CDMPunkt pr4 = new CDMPunkt(1.9, 2.5);

            CDMKolekcjaPunktow kp2Draw = new CDMKolekcjaPunktow();

            List<CDMPunkt> blokK = new List<CDMPunkt>();
            blokK.Add(pr1);
            blokK.Add(pr2);
            blokK.Add(pr3);
            blokK.Add(pr4);

            foreach (CDMPunkt p in blokK)
            {
                double ix = p.X * Math.Cos(kat1) - p.Y * Math.Sin(kat1);
                double iy = p.X * Math.Sin(kat1) + p.Y * Math.Cos(kat1);

                var tempP = new CDMPunkt(ix + pktWst.X, iy + pktWst.Y);
                kp2Draw.Add(tempP);
            }

            // Moccasin fill at opacity 0.7 with a black outline 0.5 thick.
            DodajPoligon(kp2Draw, System.Windows.Media.Brushes.Moccasin, System.Windows.Media.Brushes.Black, 0.5, 0.7, 1);

            // The centre line runs between CDM.Symetria of corners 0 and 3 and CDM.Symetria of
            // corners 1 and 2, using the 0.3/0.1/0.1 pattern of DodajLinieOsiowa.
            DodajLinieOsiowa(CDM.Symetria(kp2Draw.listaPkt[0], kp2Draw.listaPkt[3]), CDM.Symetria(kp2Draw.listaPkt[1], kp2Draw.listaPkt[2]),
                                System.Windows.Media.Brushes.Black, 1, 0.3, 0.1, 0.1, 1, 1);

        }
        /// <summary>
        /// Side view over a fixed length of 4.8. LS1 and LS2 split that length into up to three
        /// strips drawn between heights 0.2 and 0.5 from pktWst, followed by four wheels and a
        /// caption. strona "lewa" lays everything out with PolarP and "prawa" with PolarL.
        /// </summary>
        public void DodajPojazdKzBoku(CDMPunkt pktWst, string strona, string klasa, double LS1, double LS2, SolidColorBrush kolS1, SolidColorBrush kolS2, 
                                        double gr, double przezr, int Zindex)
        {
            bool s1 = false;
            bool s2 = false;
            bool s3 = false;
            double PodparcieS1 = 0; //Długość podparcia słupa podstawowego podrzędnej pozycji pantografu w dalszej kolejności przebarwianego
            double PodparcieS2 = 0; //Długość podparcia słupa wydłużonego
            double PodparcieS3 = 0; // Str3 <LS1;4.8> Str2 oraz Str1 <LCalk - LS;LCalk> 
            CDMKolekcjaPunktow str1 = new CDMKolekcjaPunktow();
            CDMKolekcjaPunktow str2 = new CDMKolekcjaPunktow();
            CDMKolekcjaPunktow str3 = new CDMKolekcjaPunktow();

            SolidColorBrush kolS3 = System.Windows.Media.Brushes.Gray;
            // First strip: LS1 capped at 4.8. A zero or negative LS1 leaves it out.
            if (LS1 > 0)
            {
                s1 = true;
                if (LS1 <= 4.8) PodparcieS1 = LS1;
                else PodparcieS1 = 4.8;
            }
            // The second strip takes LS2, but no more than the first strip left; any remainder
            // becomes the gray third strip. Examples: LS1 2 and LS2 1.5 give 2, 1.5 and 1.3; LS1 3
            // and LS2 2 give 3 and 1.8 with no third strip; LS1 5 gives only 4.8.
            if ((LS2 > 0) && ((4.8 - PodparcieS1) > 0))
            {
                s2 = true;
                if (LS2 < (4.8 - PodparcieS1))
                {
                    PodparcieS2 = LS2;
                    s3 = true;
                    PodparcieS3 = 4.8 - PodparcieS1 - PodparcieS2;
                }
                else
                    PodparcieS2 = (4.8 - PodparcieS1);
            }
            else if ((LS2 == 0) && ((4.8 - PodparcieS1) > 0))
            {
                // With LS2 exactly 0, the remainder becomes the gray strip. A negative LS2 matches
                // neither branch, so only the first strip is drawn.
                s3 = true;
                PodparcieS3 = (4.8 - PodparcieS1);
            }

            // Each strip's four corners are taken at heights 0.2 and 0.5 at its start and end
            // offsets. The strips join up because each starts at the previous one's end offset.
            switch (strona)
            {
                case "lewa":
                    {
                        if (s1)
                        {
                            str1.Add(pktWst.PolarG(0.2));
                            str1.Add(pktWst.PolarG(0.5));
                            str1.Add(pktWst.PolarG(0.5).PolarP(PodparcieS1));
                            str1.Add(pktWst.PolarG(0.2).PolarP(PodparcieS1));
                        }
                        if (s2)
                        {
                            str2.Add(pktWst.PolarG(0.2).PolarP(PodparcieS1));
                            str2.Add(pktWst.PolarG(0.5).PolarP(PodparcieS1));
                            str2.Add(pktWst.PolarG(0.5).PolarP(PodparcieS1 + PodparcieS2));
                            str2.Add(pktWst.PolarG(0.2).PolarP(PodparcieS1 + PodparcieS2));
                        }
                        if (s3)
                        {
                            str3.Add(pktWst.PolarG(0.2).PolarP(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(0.5).PolarP(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(0.5).PolarP(PodparcieS1 + PodparcieS2 + PodparcieS3));
                            str3.Add(pktWst.PolarG(0.2).PolarP(PodparcieS1 + PodparcieS2 + PodparcieS3));
                        }
                    }
                    break;
                case "prawa":
                    {
                        if (s1)
                        {
                            str1.Add(pktWst.PolarG(0.2));
                            str1.Add(pktWst.PolarG(0.5));
                            str1.Add(pktWst.PolarG(0.5).PolarL(PodparcieS1));
                            str1.Add(pktWst.PolarG(0.2).PolarL(PodparcieS1));
                        }
                        if (s2)
                        {
                            str2.Add(pktWst.PolarG(0.2).PolarL(PodparcieS1));
                            str2.Add(pktWst.PolarG(0.5).PolarL(PodparcieS1));
                            str2.Add(pktWst.PolarG(0.5).PolarL(PodparcieS1 + PodparcieS2));
                            str2.Add(pktWst.PolarG(0.2).PolarL(PodparcieS1 + PodparcieS2));
                        }
                        if (s3)
                        {
                            str3.Add(pktWst.PolarG(0.2).PolarL(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(0.5).PolarL(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(0.5).PolarL(PodparcieS1 + PodparcieS2 + PodparcieS3));
                            str3.Add(pktWst.PolarG(0.2).PolarL(PodparcieS1 + PodparcieS2 + PodparcieS3));
                        }
                    }
                    break;
                default:
                    break;
            }

            // Each strip is a polygon with a black outline; the third strip is always gray.
            if (s1) DodajPoligon(str1, kolS1, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
            if (s2) DodajPoligon(str2, kolS2, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
            if (s3) DodajPoligon(str3, kolS3, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);

            // Wheel centres at offsets 0.1, 1.6333, 3.1666 and 4.6999, radius 0.1, lifted 0.1 with
            // PolarG. Any strona other than "lewa" uses PolarL.
            double kluzpPozS = 0.1;
            for (int i = 0; i < 4; i++)
            {
                if (strona == "lewa")
                    DodajCircle(pktWst.PolarG(0.1).PolarP(kluzpPozS), 0.1, kolS3, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
                else
                {
                    DodajCircle(pktWst.PolarG(0.1).PolarL(kluzpPozS), 0.1, kolS3, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
                }
                kluzpPozS = kluzpPozS + 1.5333;
            }

            // Caption box of 40 × 15 with font size 10, centred by DodajTekst1 at CDM.Symetria of
            // the two top corners at height 0.5.
            double Llab = 40;
            double Hlab = 15;

            if (strona == "lewa")
                DodajTekst1(CDM.Symetria(pktWst.PolarG(0.5), pktWst.PolarP(4.8).PolarG(0.5)), System.Windows.Media.Brushes.Black, System.Windows.Media.Brushes.Transparent,
                System.Windows.Media.Brushes.Transparent, 1, 10, klasa, Llab, Hlab, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center, 1);
            else
            {
                DodajTekst1(CDM.Symetria(pktWst.PolarG(0.5), pktWst.PolarL(4.8).PolarG(0.5)), System.Windows.Media.Brushes.Black, System.Windows.Media.Brushes.Transparent,
                System.Windows.Media.Brushes.Transparent, 1, 10, klasa, Llab, Hlab, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center, 1);
            }
        }
        /// <summary>
        /// Same strip split as DodajPojazdKzBoku, but over Lcalk instead of 4.8, with rectangles
        /// from pktWst up to wysProst and no wheels. Example: Lcalk 10, LS1 4 and LS2 0 give 4 in
        /// kolS1 and 6 in gray.
        /// </summary>
        public void DodajProstokatyTS_UDLzBoku(CDMPunkt pktWst, string strona, string tekst, double LS1, double LS2, double Lcalk,
        SolidColorBrush kolS1, SolidColorBrush kolS2, double wysProst, double gr, double przezr, int Zindex, double Hlab = 15, double Llab = 80, double fontSize = 10)
        {
            bool s1 = false;
            bool s2 = false;
            bool s3 = false;
            double PodparcieS1 = 0; //Długość podparcia słupa podstawowego podrzędnej pozycji pantografu w dalszej kolejności przebarwianego
            double PodparcieS2 = 0; //Długość podparcia słupa wydłużonego
            double PodparcieS3 = 0; // Str3 <LS1;4.8> Str2 oraz Str1 <LCalk - LS;LCalk> 
            CDMKolekcjaPunktow str1 = new CDMKolekcjaPunktow();
            CDMKolekcjaPunktow str2 = new CDMKolekcjaPunktow();
            CDMKolekcjaPunktow str3 = new CDMKolekcjaPunktow();

            SolidColorBrush kolS3 = System.Windows.Media.Brushes.Gray;
            if (LS1 > 0)
            {
                s1 = true;
                if (LS1 <= Lcalk) PodparcieS1 = LS1;
                else PodparcieS1 = Lcalk;
            }
            if ((LS2 > 0) && ((Lcalk - PodparcieS1) > 0))
            {
                s2 = true;
                if (LS2 < (Lcalk - PodparcieS1))
                {
                    PodparcieS2 = LS2;
                    s3 = true;
                    PodparcieS3 = Lcalk - PodparcieS1 - PodparcieS2;
                }
                else
                    PodparcieS2 = (Lcalk - PodparcieS1);
            }
            else if ((LS2 == 0) && ((Lcalk - PodparcieS1) > 0))
            {
                s3 = true;
                PodparcieS3 = (Lcalk - PodparcieS1);
            }

            switch (strona)
            {
                case "lewa":
                    {
                        if (s1)
                        {
                            str1.Add(pktWst);
                            str1.Add(pktWst.PolarG(wysProst));
                            str1.Add(pktWst.PolarG(wysProst).PolarP(PodparcieS1));
                            str1.Add(pktWst.PolarP(PodparcieS1));
                        }
                        if (s2)
                        {
                            str2.Add(pktWst.PolarP(PodparcieS1));
                            str2.Add(pktWst.PolarG(wysProst).PolarP(PodparcieS1));
                            str2.Add(pktWst.PolarG(wysProst).PolarP(PodparcieS1 + PodparcieS2));
                            str2.Add(pktWst.PolarP(PodparcieS1 + PodparcieS2));
                        }
                        if (s3)
                        {
                            str3.Add(pktWst.PolarP(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(wysProst).PolarP(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(wysProst).PolarP(PodparcieS1 + PodparcieS2 + PodparcieS3));
                            str3.Add(pktWst.PolarP(PodparcieS1 + PodparcieS2 + PodparcieS3));
                        }
                    }
                    break;
                case "prawa":
                    {
                        if (s1)
                        {
                            str1.Add(pktWst);
                            str1.Add(pktWst.PolarG(wysProst));
                            str1.Add(pktWst.PolarG(wysProst).PolarL(PodparcieS1));
                            str1.Add(pktWst.PolarL(PodparcieS1));
                        }
                        if (s2)
                        {
                            str2.Add(pktWst.PolarL(PodparcieS1));
                            str2.Add(pktWst.PolarG(wysProst).PolarL(PodparcieS1));
                            str2.Add(pktWst.PolarG(wysProst).PolarL(PodparcieS1 + PodparcieS2));
                            str2.Add(pktWst.PolarL(PodparcieS1 + PodparcieS2));
                        }
                        if (s3)
                        {
                            str3.Add(pktWst.PolarL(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(wysProst).PolarL(PodparcieS1 + PodparcieS2));
                            str3.Add(pktWst.PolarG(wysProst).PolarL(PodparcieS1 + PodparcieS2 + PodparcieS3));
                            str3.Add(pktWst.PolarL(PodparcieS1 + PodparcieS2 + PodparcieS3));
                        }
                    }
                    break;
                default:
                    break;
            }
            if (s1) DodajPoligon(str1, kolS1, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
            if (s2) DodajPoligon(str2, kolS2, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);
            if (s3) DodajPoligon(str3, kolS3, System.Windows.Media.Brushes.Black, gr, przezr, Zindex);

            // The caption is drawn only when the text is not empty. It uses przezr as its opacity
            // and is centred by DodajTekst1 at CDM.Symetria of the two top corners over Lcalk.
            if (tekst != "")
            {
                if (strona == "lewa")
                    DodajTekst1(CDM.Symetria(pktWst.PolarG(wysProst), pktWst.PolarP(Lcalk).PolarG(wysProst)), System.Windows.Media.Brushes.Black,
                        System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, przezr, fontSize, tekst, Llab,
                        Hlab, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center, 1);
                else
                {
                    DodajTekst1(CDM.Symetria(pktWst.PolarG(wysProst), pktWst.PolarL(Lcalk).PolarG(wysProst)), System.Windows.Media.Brushes.Black,
                        System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, przezr, fontSize, tekst, Llab,
                        Hlab, 0, 0, System.Windows.HorizontalAlignment.Center, System.Windows.VerticalAlignment.Center, 1);
                }
            }
        }
        /// <summary>
        /// Track drawing along an axis at −kat (degrees) from pktWst: sleepers at rozstawPodkladow
        /// spacing, a dashed centre line and two rails. Each sleeper is turned by 90 − kat about
        /// its own base point.
        /// </summary>
        public void DodajToryZGory(CDMPunkt pktWst, double kat, double dlugosc, SolidColorBrush kolPodkladow, SolidColorBrush kolSzyn,
                                   double dlPodkl = 2.6, double szerPodkl = 0.24, double rozstawPodkladow = 0.5, double opacity = 0.8, int ZIndex = 1)
        {
            double ang = CDM.Deg_Rad(kat);
            double dlZkosem;
            // Offset of the first sleeper along the axis: half the spacing at exactly 90°,
            // otherwise half a sleeper length over tan(kat), made positive. Example: kat 60 and
            // dlPodkl 2.6 give 1.3 / 1.732 ≈ 0.751.
            if (kat == 90) dlZkosem = 0.5 * rozstawPodkladow;
            else dlZkosem = 0.5 * dlPodkl / Math.Tan(ang);
            if (dlZkosem < 0) dlZkosem = -dlZkosem; // dla kątów większych niż 90, aby mogły podkłady przebiegac od tyłu należy obrócić
            // The first sleeper's base point lies dlZkosem along the axis from pktWst.
            CDMPunkt pKrP = CDM.Polar(pktWst, -ang, dlZkosem);
            double dlDoRys = dlZkosem;
            double dlWidok = dlugosc - 0.5 * szerPodkl;
            // Sleepers continue while their offset stays within dlugosc less half a sleeper width.
            // Example: dlugosc 5 and szerPodkl 0.24 give a limit of 4.88.
            while (dlDoRys <= dlWidok)
            {
                // Each sleeper is drawn by RysujProstokat around pKrP with czyGorny false, dlPodkl
                // long, szerPodkl wide and an outline 0.7 thick.
                RysujProstokat(pKrP, false, dlPodkl, szerPodkl, 0.7, kolPodkladow, opacity, ZIndex, 90 - kat, pKrP);
                dlDoRys = dlDoRys + rozstawPodkladow;
                pKrP = CDM.Polar(pktWst, -ang, dlDoRys);
            }
            DodajLinieOsiowa(pktWst, CDM.Polar(pktWst, -ang, dlugosc), System.Windows.Media.Brushes.Black, 1, 0.3, 0.1, 0.1, opacity, ZIndex);
            double rozstawLini = 0.75 / Math.Sin(ang);//bo wysokość trójkąta prostokątnego z hipotenuzą "szyna i kątem przy tej szynie"
                                                      //<- czyli czyms o ile sie przesuwam na bok od 90 stopni - w tym gdy 90 st --> wynosi 0
            double dlP = 2 * rozstawLini * Math.Cos(ang); //Ttrójkąt "na Wschód"
            // The rails sit rozstawLini on either side of pktWst. At 90° this is 0.75, so they are
            // 1.5 apart; at 60° it is 0.75 / 0.866 ≈ 0.866.
            CDMPunkt pWsh = pktWst.PolarL(rozstawLini);
            CDMPunkt pWzh = pktWst.PolarP(rozstawLini);
            double dkl1 = dlugosc;
            double dkl2 = dlugosc;
            // One rail is lengthened by |dlP|. Below 90° cos is positive, so the PolarL rail
            // grows; above 90° dlP is negative, so subtracting it grows the PolarP rail. Example:
            // kat 60 gives dlP = 2·0.866·0.5 ≈ 0.866.
            if (kat < 90) dkl1 = dkl1 + dlP;
            if (kat > 90) dkl2 = dkl2 - dlP;
            DodajLinie(pWsh, CDM.Polar(pWsh, -ang, dkl1), kolSzyn, 3.75, opacity, ZIndex);
            DodajLinie(pWzh, CDM.Polar(pWzh, -ang, dkl2), kolSzyn, 3.75, opacity, ZIndex);
        }
        /// <summary>
        /// Rectangle placed from pktSrPodst: the first corner is pktSrPodst.PolarL(0.5·b), the side
        /// of length b runs with PolarP, and the height h runs with PolarD when czyGorny is true,
        /// otherwise with PolarG. The outline is always black.
        /// </summary>
        public void RysujProstokat(CDMPunkt pktSrPodst, bool czyGorny, double b, double h, double grLinii, SolidColorBrush kolorWyp, 
                                    double przezr, int Zindex, double katObrotu = 0, CDMPunkt pktObrotu = null)
        {
            // A null base point adds nothing.
            if (pktSrPodst != null)
            {
                CDMKolekcjaPunktow prost = new CDMKolekcjaPunktow();
                CDMPunkt lewyDolny = pktSrPodst.PolarL(0.5 * b);
                if (czyGorny)
                {
                    prost.Add(lewyDolny);
                    prost.Add(lewyDolny.PolarP(b));
                    prost.Add(lewyDolny.PolarP(b).PolarD(h));
                    prost.Add(lewyDolny.PolarD(h));
                }
                else
                {
                    prost.Add(lewyDolny);
                    prost.Add(lewyDolny.PolarG(h));
                    prost.Add(lewyDolny.PolarG(h).PolarP(b));
                    prost.Add(lewyDolny.PolarP(b));
                }
                // Rotation is applied only when both an angle and a pivot are given; the polygon
                // then uses the collection returned by Rotacja.
                if (katObrotu != 0 && pktObrotu != null) prost = prost.Rotacja(pktObrotu, katObrotu);
                DodajPoligon(prost, kolorWyp, System.Windows.Media.Brushes.Black, grLinii, przezr, Zindex);
            }
        }
        /// <summary>
        /// Level marker: a triangle with its apex at p and sides of length size, then the level as
        /// text above it. polyline chooses an outline (DodajPolilinie) over a filled polygon, and
        /// textCentered chooses DodajTekst1, which centres the box, over DodajTekst.
        /// </summary>
        public void DodajZnakKoty(CDMPunkt p, double level, double size, double gr, double fontSize, double labH, SolidColorBrush labColor,
            SolidColorBrush signColor, SolidColorBrush signBorderColor, bool polyline, bool textCentered, int Zindex, double labB = 50, string addText = "")
        {
            // pB lies at −120° and pC at −60° from p, both size away, so the three points form an
            // equilateral triangle. p is repeated at the end to close the outline when it is drawn
            // as a polyline.
            double ang = CDM.Deg_Rad(60);
            CDMPunkt pB = CDM.Polar(p, -2 * ang, size);  //60-120=-60 = -ang  -> 120 = 2 ang
            CDMPunkt pC = CDM.Polar(p, -ang, size);
            CDMKolekcjaPunktow polyPoints = new CDMKolekcjaPunktow();
            polyPoints.Add(p);
            polyPoints.Add(pB);
            polyPoints.Add(pC);
            polyPoints.Add(p);
            if (polyline) DodajPolilinie(polyPoints, signColor, gr, 1, Zindex);
            else DodajPoligon(polyPoints, signColor, signBorderColor, gr, 1, Zindex);
            if (textCentered)
            {
                // labH is divided by Mnoznik before stepping away from p, so labH 20 at multiplier
                // 50 puts the text 0.4 + size from p. The format "{0:0.00}" gives two decimals,
                // for example 3.14159 → "3.14", with the current culture's decimal separator.
                DodajTekst1(p.PolarG(labH / Mnoznik + size), labColor, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent,
                    0.8, fontSize, string.Format("{0:0.00}", level) + addText, labB, labH, 0, 0, HorizontalAlignment.Center, VerticalAlignment.Center, Zindex);
            }
            else
            {
                DodajTekst(p.PolarG(labH / Mnoznik + size), labColor, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, 0.8,
                    fontSize, string.Format("{0:0.00}", level) + addText, labB, labH, 0, 0, HorizontalAlignment.Center, VerticalAlignment.Center, Zindex);
            }
        }
        /// <summary>
        /// Two-level marker. It draws an outline marker for levelPn at (wspX, levelPn) with a bar
        /// 1.2·size wide centred under it. type1 adds a filled marker for levelPu at (wspX − dx,
        /// levelPu), its bar, and a line joining the two bars. Otherwise levelPu is written as text
        /// at the tail of a 2-unit arrow whose head sits at the water bar.
        /// </summary>
        public void DodajZnakPoziomuWody(double wspX, double dx, double levelPn, double levelPu, double size, double gr, double fontSize, double labH,
            SolidColorBrush labColor, SolidColorBrush signColor, SolidColorBrush signBorderColor, bool type1, bool textCentered, double labB, int Zindex)
        {
            CDMPunkt pWody = new CDMPunkt(wspX, levelPn);
            CDMPunkt pGruntu = new CDMPunkt(wspX - dx, levelPu);
            var pWodaCenter = pWody.PolarL(0.6 * size);
            DodajZnakKoty(pWody, levelPn, size, gr, fontSize, labH, labColor, signColor, signBorderColor, true, textCentered, Zindex, labB, "");
            DodajLinie(pWodaCenter, pWody.PolarP(0.6 * size), signColor, gr, 1, Zindex);
            if (type1)
            {
                DodajZnakKoty(pGruntu, levelPu, size, gr, fontSize, labH, labColor, signColor, signBorderColor, false, textCentered, Zindex, labB, "");
                DodajLinie(pGruntu.PolarL(0.6 * size), pGruntu.PolarP(0.6 * size), signColor, gr, 1, Zindex);
                DodajLinie(pWodaCenter, pGruntu.PolarP(0.6 * size), signColor, gr, 1, Zindex);
            }
            else
            {
                double arr_length = 2;
                DodajStrzalke2(pWodaCenter.PolarG(arr_length), pWodaCenter, 0.5, signColor, gr, 1, Zindex);
                DodajTekst(pWodaCenter.PolarG(arr_length), labColor, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, 0.8, fontSize,
                    string.Format("{0:0.00}", levelPu), labB, labH, 0, 0, HorizontalAlignment.Center, VerticalAlignment.Center, Zindex);
            }
        }
        /// <summary>
        /// Angle dimension: an arc of radius R around p, two radial lines out to R + 0.2, open 60°
        /// arrowheads at both arc ends and an editable value label. ang1 and ang2 are radians here,
        /// since they go to CDM.Polar.
        /// </summary>
        public void DodajWymiarLukowy(CDMPunkt p, double R, double ang1, double ang2, SolidColorBrush kolor, string nazwaZm, string wartosc, bool czyDoEdycji, 
                                        int ZIndex, double opacity = 1, double fontSize = 12, double labW = 70, double labH = 20, SweepDirection lukDir = SweepDirection.Counterclockwise)
        {
            double gr = 0.5;
            DodajLuk(p, R, ang1, ang2, kolor, gr, 1, ZIndex, lukDir);
            CDMPunkt P11 = CDM.Polar(p, ang1, R);
            CDMPunkt P22 = CDM.Polar(p, ang2, R);
            DodajLinie(p, CDM.Polar(p, ang1, R + 0.2), kolor, gr, 1, ZIndex);
            DodajLinie(p, CDM.Polar(p, ang2, R + 0.2), kolor, gr, 1, ZIndex);

            double kierGrotu1;
            double kierGrotu2;
            // The heads point along the tangent at each arc end: for counterclockwise, −π/2 from
            // ang1 and +π/2 from ang2; the signs swap for clockwise.
            if (lukDir == SweepDirection.Counterclockwise)
            {
                kierGrotu1 = ang1 - Math.PI / 2;
                kierGrotu2 = ang2 + Math.PI / 2;
            }
            else
            {
                kierGrotu1 = ang1 + Math.PI / 2;
                kierGrotu2 = ang2 - Math.PI / 2;
            }
            // The head length 0.25·40 is divided by Mnoznik, giving 0.2 at multiplier 50, so the
            // heads keep the same canvas size at any scale.
            DodajGrot(Grot.Otwarty, P11, kierGrotu1, 60, 0.25 * 40 / Mnoznik, kolor, kolor, gr, 1, ZIndex);
            DodajGrot(Grot.Otwarty, P22, kierGrotu2, 60, 0.25 * 40 / Mnoznik, kolor, kolor, gr, 1, ZIndex);
            // The label gets ZIndex + 100 so it sits above the lines; its position is CDM.Symetria
            // of the two radial line tips.
            DodajLabel(CDM.Symetria(CDM.Polar(p, ang1, R + 0.2), CDM.Polar(p, ang2, R + 0.2)), kolor, nazwaZm, wartosc, czyDoEdycji, 0, 0, ZIndex + 100, opacity, fontSize, labW, labH);
        }
        /// <summary>
        /// Linear dimension measured along X (Gora, Dol) or along Y (Prawo, Lewo). p3 supplies only
        /// the position of the dimension line, through Y3 or X3. It draws the dimension line, two
        /// extension lines, two 45° ticks 1.2 thick, and the label.
        /// </summary>
        public void DodajWymiar(CDMPunkt p1, CDMPunkt p2, KierOdsuniecia kier, CDMPunkt p3, SolidColorBrush kolor, string nazwaZm, string wartosc, bool czyDoEdycji,
                                    int ZIndex, double opacity = 1, double fontSize = 12, double labW = 70, double labH = 20, double dLab = 7) //dLab - odleglosc labela - domyślnie 7 mm
        {
            double XP3divide = 0;
            double YP3divide = 0;
            double X1 = p1.X; double Y1 = p1.Y; double X2 = p2.X; double Y2 = p2.Y; double X3 = p3.X; double Y3 = p3.Y;
            // Fixed sizes divided by the multiplier so the symbol keeps the same canvas size at
            // any scale. At multiplier 50: Ksk 0.2, ks 0.1, Ksk1 0.4 and ks1 0.2.
            double Ksk = 10.0 / _mnoznik; // jest to połowa kreski znaczącej + 0.5 rozmiaru linii //10 mm
            double ks = 5.0 / _mnoznik;
            double Ksk1 = 20.0 / _mnoznik;
            double ks1 = 10.0 / _mnoznik;

            CDMPunkt kVerLine1_1 = new CDMPunkt();
            CDMPunkt kVerLine1_2 = new CDMPunkt();
            CDMPunkt kVerLine2_1 = new CDMPunkt();
            CDMPunkt kVerLine2_2 = new CDMPunkt();
            CDMPunkt kVerLine3_1 = new CDMPunkt();
            CDMPunkt kVerLine3_2 = new CDMPunkt();
            CDMPunkt kVerLine4_1 = new CDMPunkt();
            CDMPunkt kVerLine4_2 = new CDMPunkt();
            CDMPunkt kVerLine5_1 = new CDMPunkt();
            CDMPunkt kVerLine5_2 = new CDMPunkt();
            double x1offset = 0;
            double y1offset = 0;
            switch (kier)
            {
                // Dimension line at Y3 from X1 − Ksk to X2 + Ksk, overrunning both ends. Extension
                // lines at X1 and X2 run from ks1 short of Y3 to Ksk1 short of Y1 and Y2. Ticks
                // run from (X + ks, Y3 − ks) to (X − ks, Y3 + ks).
                case KierOdsuniecia.Gora:
                    kVerLine1_1.X = X1 - Ksk;
                    kVerLine1_2.X = X2 + Ksk;
                    kVerLine2_1.X = X1;
                    kVerLine2_2.X = X1;
                    kVerLine3_1.X = X2;
                    kVerLine3_2.X = X2;
                    kVerLine4_1.X = X1 + ks;
                    kVerLine4_2.X = X1 - ks;
                    kVerLine5_1.X = X2 + ks;
                    kVerLine5_2.X = X2 - ks;
                    //Labelek
                    XP3divide = (X1 + X2) / 2;

                    kVerLine1_1.Y = Y3;
                    kVerLine1_2.Y = Y3;
                    kVerLine2_1.Y = Y3 - ks1;
                    kVerLine2_2.Y = Y1 - Ksk1;
                    kVerLine3_1.Y = Y3 - ks1;
                    kVerLine3_2.Y = Y2 - Ksk1;
                    kVerLine4_1.Y = Y3 - ks;
                    kVerLine4_2.Y = Y3 + ks;
                    kVerLine5_1.Y = Y3 - ks;
                    kVerLine5_2.Y = Y3 + ks;
                    //Labelek
                    YP3divide = Y3 - (dLab / Mnoznik);
                    // The label sits half-way between X1 and X2, at Y3 − dLab / Mnoznik; dLab 7 at
                    // multiplier 50 gives 0.14. The offsets −0.5 and −1.0 go to DodajLabel
                    // unchanged.
                    x1offset = -0.5;
                    y1offset = -1.0;
                    break;
                // Same as Gora, except that the extension lines run from Ksk1 past Y1 and Y2 to
                // ks1 past Y3. The label is still placed at Y3 − dLab / Mnoznik.
                case KierOdsuniecia.Dol:
                    kVerLine1_1.X = X1 - Ksk;
                    kVerLine1_2.X = X2 + Ksk;
                    kVerLine2_1.X = X1;
                    kVerLine2_2.X = X1;
                    kVerLine3_1.X = X2;
                    kVerLine3_2.X = X2;
                    kVerLine4_1.X = X1 + ks;
                    kVerLine4_2.X = X1 - ks;
                    kVerLine5_1.X = X2 + ks;
                    kVerLine5_2.X = X2 - ks;
                    //Labelek
                    XP3divide = (X1 + X2) / 2;
                    kVerLine1_1.Y = Y3;
                    kVerLine1_2.Y = Y3;
                    kVerLine2_1.Y = Y1 + Ksk1;
                    kVerLine2_2.Y = Y3 + ks1;
                    kVerLine3_1.Y = Y2 + Ksk1;
                    kVerLine3_2.Y = Y3 + ks1;
                    kVerLine4_1.Y = Y3 - ks;
                    kVerLine4_2.Y = Y3 + ks;
                    kVerLine5_1.Y = Y3 - ks;
                    kVerLine5_2.Y = Y3 + ks;
                    //Labelek
                    YP3divide = Y3 - (dLab / Mnoznik);
                    x1offset = -0.5;
                    y1offset = -1.0;
                    break;
                // Gora carried over to the Y axis: a dimension line at X3 from Y1 + Ksk to Y2 −
                // Ksk, extension lines from Ksk1 past X1 and X2 to ks1 past X3, and the label dLab
                // / Mnoznik beyond X3, half-way between Y1 and Y2.
                case KierOdsuniecia.Prawo:
                    kVerLine1_1.X = X3;
                    kVerLine1_2.X = X3;
                    kVerLine2_1.X = X1 + Ksk1;
                    kVerLine2_2.X = X3 + ks1;
                    kVerLine3_1.X = X2 + Ksk1;
                    kVerLine3_2.X = X3 + ks1;
                    kVerLine4_1.X = X3 - ks;
                    kVerLine4_2.X = X3 + ks;
                    kVerLine5_1.X = X3 - ks;
                    kVerLine5_2.X = X3 + ks;
                    //Labelek
                    XP3divide = X3 + (dLab / Mnoznik);
                    kVerLine1_1.Y = Y1 + Ksk;
                    kVerLine1_2.Y = Y2 - Ksk;
                    kVerLine2_1.Y = Y1;
                    kVerLine2_2.Y = Y1;
                    kVerLine3_1.Y = Y2;
                    kVerLine3_2.Y = Y2;
                    kVerLine4_1.Y = Y1 - ks;
                    kVerLine4_2.Y = Y1 + ks;
                    kVerLine5_1.Y = Y2 - ks;
                    kVerLine5_2.Y = Y2 + ks;
                    //Labelek
                    YP3divide = (Y1 + Y2) / 2;
                    x1offset = 0.0;
                    y1offset = -0.5;
                    break;
                // Like Prawo, but the extension lines run toward smaller X and the label is placed
                // dLab / Mnoznik before X3.
                case KierOdsuniecia.Lewo:
                    kVerLine1_1.X = X3;
                    kVerLine1_2.X = X3;
                    kVerLine2_1.X = X3 - ks1;
                    kVerLine2_2.X = X1 - Ksk1;
                    kVerLine3_1.X = X3 - ks1;
                    kVerLine3_2.X = X2 - Ksk1;
                    kVerLine4_1.X = X3 - ks;
                    kVerLine4_2.X = X3 + ks;
                    kVerLine5_1.X = X3 - ks;
                    kVerLine5_2.X = X3 + ks;
                    //Labelek
                    XP3divide = X3 - (dLab / Mnoznik);
                    kVerLine1_1.Y = Y1 + Ksk;
                    kVerLine1_2.Y = Y2 - Ksk;
                    kVerLine2_1.Y = Y1;
                    kVerLine2_2.Y = Y1;
                    kVerLine3_1.Y = Y2;
                    kVerLine3_2.Y = Y2;
                    kVerLine4_1.Y = Y1 - ks;
                    kVerLine4_2.Y = Y1 + ks;
                    kVerLine5_1.Y = Y2 - ks;
                    kVerLine5_2.Y = Y2 + ks;
                    //Labelek
                    YP3divide = (Y1 + Y2) / 2;
                    x1offset = -1.0;
                    y1offset = -0.5;
                    break;
            }
            // kVerLine1 is the dimension line and kVerLine2 and kVerLine3 the extension lines, all
            // 0.5 thick; the ticks kVerLine4 and kVerLine5 are drawn 1.2 thick.
            DodajLinie(kVerLine1_1, kVerLine1_2, kolor, 0.5, 1, ZIndex);
            DodajLinie(kVerLine2_1, kVerLine2_2, kolor, 0.5, 1, ZIndex);
            DodajLinie(kVerLine3_1, kVerLine3_2, kolor, 0.5, 1, ZIndex);
            DodajLinie(kVerLine4_1, kVerLine4_2, kolor, 1.2, 1, ZIndex);
            DodajLinie(kVerLine5_1, kVerLine5_2, kolor, 1.2, 1, ZIndex);

            // ZIndex + 100 keeps the label above the dimension lines.
            DodajLabel(new CDMPunkt(XP3divide, YP3divide), kolor, nazwaZm, wartosc, czyDoEdycji, x1offset, y1offset, ZIndex + 100, opacity, fontSize, labW, labH);
        }
        /// <summary>
        /// Aligned dimension parallel to p1→p2, at the distance that p3 (p1 moved offset along
        /// angFi) has from the p1–p2 line. It has dots at both ends instead of ticks.
        /// </summary>
        public void DodajWymiarNormalny(CDMPunkt p1, CDMPunkt p2, double offset, SolidColorBrush kolor, string nazwaZm, string wartosc, bool czyDoEdycji, int ZIndex,
                                            double opacity = 1, double fontSize = 12, double labW = 70, double labH = 20)
        {
            double Ksk = 10.0 / _mnoznik; // jest to połowa kreski znaczącej + 0.5 rozmiaru linii //10 mm
            double Ksk1 = 20.0 / _mnoznik;
            double ks = 10.0 / _mnoznik;

            CDMPunkt kVerLine1_1 = new CDMPunkt();
            CDMPunkt kVerLine1_2 = new CDMPunkt();
            CDMPunkt kVerLine2_1 = new CDMPunkt();
            CDMPunkt kVerLine3_1 = new CDMPunkt();
            CDMPunkt kVerLine4_1 = new CDMPunkt();
            CDMPunkt kVerLine5_1 = new CDMPunkt();
            CDMPunkt kVerLine7_1 = new CDMPunkt();

            // ang1 is CDM.angle(p2, p1). angFi is perpendicular to it and ang3 points the opposite
            // way; angL1 and angL2 run along the line in opposite senses.
            double ang1 = CDM.angle(p2, p1);
            double angFi = ang1 + Math.PI / 2;
            CDMPunkt p3 = CDM.Polar(p1, angFi, offset);
            double ang3 = angFi + Math.PI;
            double angL1 = ang3 + Math.PI / 2;
            double angL2 = ang3 - Math.PI / 2;
            // ddis is CDM.OdlPuntuOdProstej of p1, p2 and p3. p1p and p2p are p1 and p2 moved ddis
            // along angFi, and the dimension line runs between them.
            double ddis = CDM.OdlPuntuOdProstej(p1, p2, p3);
            CDMPunkt p1p = CDM.Polar(p1, angFi, ddis);
            CDMPunkt p2p = CDM.Polar(p2, angFi, ddis);
            kVerLine7_1 = CDM.Symetria(p1p, p2p);

            // The dimension line runs Ksk past p1p and p2p along the line. Each extension line
            // runs Ksk1 along ang3 on one side and ks along angFi on the other. At multiplier 50:
            // Ksk 0.2, Ksk1 0.4 and ks 0.2.
            kVerLine1_1 = CDM.Polar(p1p, angL1, Ksk);
            kVerLine1_2 = CDM.Polar(p2p, angL2, Ksk);
            kVerLine2_1 = CDM.Polar(p1p, ang3, Ksk1);
            kVerLine3_1 = CDM.Polar(p1p, angFi, ks);
            kVerLine4_1 = CDM.Polar(p2p, ang3, Ksk1);
            kVerLine5_1 = CDM.Polar(p2p, angFi, ks);

            DodajLinie(kVerLine1_1, kVerLine1_2, kolor, 0.5, 1, ZIndex);
            DodajLinie(kVerLine2_1, kVerLine3_1, kolor, 0.5, 1, ZIndex);
            DodajLinie(kVerLine4_1, kVerLine5_1, kolor, 0.5, 1, ZIndex);

            // The end dots have radius 3 / _mnoznik in drawing units, 0.06 at multiplier 50, which
            // DodajCircle scales back to 3 px.
            DodajCircle(p1p, 3.0 / _mnoznik, kolor, kolor, 1, 1, ZIndex);
            DodajCircle(p2p, 3.0 / _mnoznik, kolor, kolor, 1, 1, ZIndex);

            DodajLabel(kVerLine7_1, kolor, nazwaZm, wartosc, czyDoEdycji, -0.5, -0.5, ZIndex + 100, opacity, fontSize, labW, labH);
        }
        /// <summary>
        /// Support box: p1 and p2 are offset half of rozmiar from pŚr, p1 by PolarD and PolarL and
        /// p2 by PolarG and PolarP. Four lines of length rozmiar are drawn from them, plus p1→p2
        /// and the line from p1.PolarP(rozmiar) to p2.PolarL(rozmiar).
        /// </summary>
        public void DodajPodpore(CDMPunkt pŚr, double rozmiar, double Kz, SolidColorBrush kolor, double grLinii, double przezr, int ZIndex)
        {
            CDMPunkt p1 = pŚr.PolarD(0.5 * rozmiar).PolarL(0.5 * rozmiar);
            CDMPunkt p2 = pŚr.PolarG(0.5 * rozmiar).PolarP(0.5 * rozmiar);
            DodajLinie(p1, p1.PolarG(rozmiar), kolor, grLinii, przezr, ZIndex);
            DodajLinie(p2, p2.PolarL(rozmiar), kolor, grLinii, przezr, ZIndex);
            DodajLinie(p2, p2.PolarD(rozmiar), kolor, grLinii, przezr, ZIndex);
            DodajLinie(p1, p1.PolarP(rozmiar), kolor, grLinii, przezr, ZIndex);
            DodajLinie(p1, p2, kolor, grLinii, przezr, ZIndex);
            DodajLinie(p1.PolarP(rozmiar), p2.PolarL(rozmiar), kolor, grLinii, przezr, ZIndex);
            // Kz equal to −1 means no caption. Any other value is written as "Kz=" plus
            // Convert.ToString (current culture) in a DodajTekst1 box of 120·rozmiar by 50·rozmiar
            // with font size 30·rozmiar.
            if (Kz != -1)
                DodajTekst1(p1, kolor, System.Windows.Media.Brushes.Transparent, System.Windows.Media.Brushes.Transparent, przezr, rozmiar *
                    30, "Kz=" + Convert.ToString(Kz), rozmiar * 120, rozmiar * 50, 0, 0, HorizontalAlignment.Center, VerticalAlignment.Center, ZIndex);
        }
        /// <summary>
        /// Point force symbol: a circle of radius R, with a dot for negative values and an X cross
        /// for zero or positive values, plus the value as text placed from pkt by PolarD(R) and
        /// PolarP(R).
        /// </summary>
        public void DodajSileSkupiona(CDMPunkt pkt, double wartosc, double R, double gr, double przezr, double fontSize, int grRamki, 
                                        SolidColorBrush kolorWypKolka, SolidColorBrush kolorObrysKolka, SolidColorBrush kolorTekstu, int ZIndex)
        {
            DodajCircle(pkt, R, kolorWypKolka, kolorObrysKolka, gr, przezr, ZIndex);
            if (wartosc < 0)
            {
                DodajCircle(pkt, 0.3 * R, kolorObrysKolka, kolorObrysKolka, gr, przezr, ZIndex);
            }
            else
            {
                // Each cross bar runs from R on one side of pkt to R on the other at ±45°, a full
                // diameter.
                DodajLinie(CDM.Polar(pkt, CDM.Deg_Rad(45), R), CDM.Polar(pkt, CDM.Deg_Rad(45), -R), kolorObrysKolka, gr, przezr, ZIndex);
                DodajLinie(CDM.Polar(pkt, CDM.Deg_Rad(-45), R), CDM.Polar(pkt, CDM.Deg_Rad(-45), -R), kolorObrysKolka, gr, przezr, ZIndex);
            }
            // Text box of 50 × 25 that uses the circle fill as its background and border colour;
            // Convert.ToString uses the current culture.
            DodajTekst1(pkt.PolarD(R).PolarP(R), kolorTekstu, kolorWypKolka, kolorWypKolka, przezr, fontSize, Convert.ToString(wartosc), 50, 25, grRamki, 0, HorizontalAlignment.Center, VerticalAlignment.Center, ZIndex);
        }
        /// <summary>
        /// Same symbol without a value: czyZGory true gives the cross, false gives the dot.
        /// </summary>
        public void DodajSileSkupionaBezLab(CDMPunkt pkt, bool czyZGory, double Rkolka, double grLinii, SolidColorBrush kolorWypKolka, 
                                            SolidColorBrush kolorObrysKolka, double przezr, int Zindex)
        {
            DodajCircle(pkt, Rkolka, kolorWypKolka, kolorObrysKolka, grLinii, przezr, Zindex);
            if (czyZGory)
            {
                DodajLinie(CDM.Polar(pkt, CDM.Deg_Rad(45), Rkolka), CDM.Polar(pkt, CDM.Deg_Rad(45), -Rkolka), kolorObrysKolka, grLinii, przezr, Zindex);
                DodajLinie(CDM.Polar(pkt, CDM.Deg_Rad(-45), Rkolka), CDM.Polar(pkt, CDM.Deg_Rad(-45), -Rkolka), kolorObrysKolka, grLinii, przezr, Zindex);
            }
            else
            {
                DodajCircle(pkt, 0.3 * Rkolka, kolorObrysKolka, kolorObrysKolka, grLinii, przezr, Zindex);
            }
        }
        /// <summary>
        /// Moment arrow: two closed 45° heads along the shaft, the first tipped at p1, then the
        /// shaft to p2 and a value label placed as in DodajStrzalke with an empty load name.
        /// </summary>
        public void DodajMomentSkupiony(CDMPunkt p1, CDMPunkt p2, double LGrot, SolidColorBrush kolor, SolidColorBrush kolorTlaLab, double fontSize,
                                            double LabX, double LabY, string wartosc, double gr, int ZIndex)
        {
            double ang = CDM.angle(p2, p1);//kat miedzy p1 a p2 w radianach
            DodajGrot(Grot.Zamkniety, p1, ang, 45, LGrot, kolor, kolor, gr, 1, ZIndex);
            // The second head's tip is CDM.Polar of p1 at −LGrot along ang, and the head uses the
            // same direction as the first, so the two heads follow each other along the shaft.
            DodajGrot(Grot.Zamkniety, CDM.Polar(p1, ang, -LGrot), CDM.angle(p2, p1), 45, LGrot, kolor, kolor, gr, 1, ZIndex);
            DodajLinie(p1, p2, kolor, gr, 1, ZIndex);
            DodajLabel3(CDM.Symetria(p1.PolarP(LGrot), p2), kolor, kolorTlaLab, fontSize, "", wartosc, LabX, LabY, ZIndex, "", "");
        }
        /// <summary>
        /// Only a line and a DodajLabel3 at CDM.Symetria(p1, p2); unlike the arrow methods it adds
        /// no head.
        /// </summary>
        public void DodajSileRozlozona(CDMPunkt p1, CDMPunkt p2, SolidColorBrush kolor, SolidColorBrush kolorTlaLab, double fontSize, 
                                        double LabX, double LabY, string wartosc, double gr, double przezr, int ZIndex)
        {
            DodajLinie(p1, p2, kolor, gr, przezr, ZIndex);
            DodajLabel3(CDM.Symetria(p1, p2), kolor, kolorTlaLab, fontSize, "", wartosc, LabX, LabY, ZIndex, "", "");
        }

        /// <summary>
        /// Circle entry: centre and radius in canvas pixels, grubosc and przezroczystosc as passed,
        /// and name holding the caller's name or the point ID.
        /// </summary>
        public struct daneCircle
        {
            public double X1;
            public double Y1;
            public double R;
            /// <summary>
            /// [NonSerialized] excludes the brush fields from any serializer that honours the
            /// attribute, so such a serializer does not write their values.
            /// </summary>
            [NonSerialized]
            public SolidColorBrush kolorWypelnienia;
            [NonSerialized]
            public SolidColorBrush kolorObrysu;
            public double grubosc;
            public double przezroczystosc;
            public int ZIndex;
            public string name;
        }

        /// <summary>
        /// Editable value label from DodajLabel: a pixel anchor plus the offsets and box size,
        /// stored unscaled.
        /// </summary>
        public struct daneLabel
        {
            public double X;
            public double Y;
            [NonSerialized]
            public SolidColorBrush kolor;
            public string nazwaZmiennej;
            public string wartosc;
            public bool czyDoEdycji;
            public double kierPrzesB;
            public double kierPrzesH;
            public int ZIndex;
            public double opacity;
            public double fontSize;
            public double labW;
            public double labH;
        }

        /// <summary>
        /// Simple text label from DodajLabel2, with a pixel anchor and an unscaled font size and
        /// offsets.
        /// </summary>
        public struct daneLabel2
        {
            public double X;
            public double Y;
            [NonSerialized]
            public SolidColorBrush kolor;
            public string tekst;
            public double fontSize;
            public double kierPrzesB;
            public double kierPrzesH;
            public int ZIndex;
        }

        /// <summary>
        /// Load label from DodajLabel3: kierPrzesB is already multiplied by the multiplier,
        /// kierPrzesH is not.
        /// </summary>
        public struct daneLabel3
        {
            public double X;
            public double Y;
            [NonSerialized]
            public SolidColorBrush kolorTekstu;
            [NonSerialized]
            public SolidColorBrush kolorTla;
            public double fontSize;
            public string wartosc;
            public string nazwaObc;
            public string tekstOpcjonalny;
            public string narzuconaJednostkaOpcj;
            public double kierPrzesB;
            public double kierPrzesH;
            public int ZIndex;
            public string nazwa;
        }

        /// <summary>
        /// Line segment in canvas pixels, filled by DodajLinie, DodajLinieOsiowa and
        /// DodajLiniePrzerywana.
        /// </summary>
        public struct daneLinia
        {
            public double X1;
            public double Y1;
            public double X2;
            public double Y2;
            [NonSerialized]
            public SolidColorBrush kolor;
            public double grubosc;
            public double przezroczystosc;
            public int ZIndex;
        }

        /// <summary>
        /// Arc entry: centre and radius in pixels, with the angles and sweep direction as passed to
        /// DodajLuk.
        /// </summary>
        public struct daneLuk
        {
            public double x;
            public double y;
            public double radius;
            public double start_angle;
            public double end_angle;
            [NonSerialized]
            public SolidColorBrush kolor;
            public double grubosc;
            public double przezroczystosc;
            public int ZIndex;
            public SweepDirection lukDir;
        }

        /// <summary>
        /// Polygon entry; PC holds the collection returned by DajKolekcjePunktowSkalowanych.
        /// </summary>
        public struct danePoligon
        {
            public PointCollection PC;
            [NonSerialized]
            public SolidColorBrush kolorWypelnienia;
            [NonSerialized]
            public SolidColorBrush kolorObrysu;
            public double grubosc;
            public double przezroczystosc;
            public int ZIndex;
            public bool czyJestWykresem;
            public bool czyDoDWG;
        }

        /// <summary>
        /// Polyline entry from DodajPolilinie. Any closing point is part of the collection itself,
        /// as DodajZnakKoty repeats its first point.
        /// </summary>
        public struct danePolilinia
        {
            public PointCollection PC;
            [NonSerialized]
            public SolidColorBrush kolor;
            public double grubosc;
            public double przezroczystosc;
            public int ZIndex;
        }

        /// <summary>
        /// Text box entry. X is already shifted left by B/2 when DodajTekst1 wrote it; B, H and Luz
        /// are as passed.
        /// </summary>
        public struct daneTekstu
        {
            public double X;
            public double Y;
            [NonSerialized]
            public SolidColorBrush kolorTekstu;
            [NonSerialized]
            public SolidColorBrush kolorTla;
            [NonSerialized]
            public SolidColorBrush kolorRamki;
            public double Opacity;// dodane 31-10-2016
            public int grRamki;
            public double fontSize;
            public string tekst;
            public double B;
            public double H;
            public double Luz; //Luz odległość tekstu od ramki - lewa strona
            public HorizontalAlignment HorizontalAlignment;
            public VerticalAlignment VerticalAlignment;
            public int ZIndex;
            public string nazwa;
        }
    }
}
