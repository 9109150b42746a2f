/*
 * Keeps an ordered list of points and makes transformed copies of it: scaled and shifted WPF
 * points for drawing, or a new collection rotated about a centre. Neither transform changes the
 * stored points.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace LC_CDM
{
    public class CDMKolekcjaPunktow
    {
        public List<CDMPunkt> listaPkt = new List<CDMPunkt>();

        public void Add(CDMPunkt p)
        {
            listaPkt.Add(p);
        }

        // punkty przeliczone na współrzędne okna rysunkowego
        public PointCollection DajKolekcjePunktowSkalowanych(double mnoznik, int punktZeroX, int punktZeroY)
        {
            PointCollection PC = new PointCollection();
            foreach (CDMPunkt p in listaPkt)
            {
                // Scaling comes before the shift, so X=2 with mnoznik 10 and punktZeroX 50 gives
                // 70.
                PC.Add(new Point(p.X * mnoznik + punktZeroX, p.Y * mnoznik + punktZeroY));
            }
            return PC;
        }

        // obrót wszystkich punktów wokół srodek o kat w stopniach
        public CDMKolekcjaPunktow Rotacja(CDMPunkt srodek, double kat)
        {
            double ang = CDM.Deg_Rad(kat);
            CDMKolekcjaPunktow wynik = new CDMKolekcjaPunktow();
            foreach (CDMPunkt p in listaPkt)
            {
                double dx = p.X - srodek.X;
                double dy = p.Y - srodek.Y;
                // The offset from the centre is rotated, then added back. With Y growing downward,
                // a positive angle turns points clockwise on screen: (1,0) at 90° becomes (0,1).
                wynik.Add(new CDMPunkt(srodek.X + dx * Math.Cos(ang) - dy * Math.Sin(ang), srodek.Y + dx * Math.Sin(ang) + dy * Math.Cos(ang)));
            }
            return wynik;
        }
    }
}
