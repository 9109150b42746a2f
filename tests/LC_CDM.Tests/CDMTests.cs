using System;
using LC_CDM;
using Xunit;

namespace LC_CDM.Tests
{
    public class CDMTests
    {
        private const int Dokl = 9;

        private static void Rowne(double x, double y, CDMPunkt p)
        {
            Assert.Equal(x, p.X, Dokl);
            Assert.Equal(y, p.Y, Dokl);
        }

        [Fact]
        public void Polar_WszystkieFormyIdentyfikatorIKatWStopniach()
        {
            CDMPunkt p = new CDMPunkt(1, 2);
            Rowne(1, 5, CDM.Polar(p, Math.PI / 2, 3));
            Rowne(-2, 2, CDM.Polar(p, Math.PI, 3, false, ""));

            // Passing true makes 90 read as degrees, so this must land where the Math.PI / 2 call
            // does.
            CDMPunkt zId = CDM.Polar(p, 90, 3, true, "A");
            Rowne(1, 5, zId);
            Assert.Equal("A", zId.ID);

            double x2 = 0;
            double y2 = 0;
            CDM.Polar(1, 2, -Math.PI / 2, 3, ref x2, ref y2);
            Assert.Equal(1, x2, Dokl);
            Assert.Equal(-1, y2, Dokl);
            Rowne(1, 2, p);
        }

        [Fact]
        public void PolarGDLP_NowyPunktGoraToMinusY_PunktBezZmian()
        {
            CDMPunkt p = new CDMPunkt(1, 2);
            // PolarG decreases Y, so "up" is minus Y. D adds to Y, L subtracts from X, P adds to
            // X.
            Rowne(1, 1.5, p.PolarG(0.5));
            Rowne(1, 2.5, p.PolarD(0.5));
            Rowne(0.5, 2, p.PolarL(0.5));
            Rowne(1.5, 2, p.PolarP(0.5));
            Rowne(2, 1.5, p.PolarG(0.5).PolarP(1));
            Rowne(1, 2, p);
        }

        [Fact]
        public void Angle_OdPierwszegoDoDrugiego_Dist()
        {
            CDMPunkt a = new CDMPunkt(0, 0);
            CDMPunkt b = new CDMPunkt(0, 1);
            Assert.Equal(Math.PI / 2, CDM.angle(a, b), Dokl);
            // The angle runs from the first point to the second, so swapping the points flips its
            // sign.
            Assert.Equal(-Math.PI / 2, CDM.angle(b, a), Dokl);
            Assert.Equal(Math.PI, CDM.angle(1, 1, 0, 1), Dokl);

            Assert.Equal(5, CDM.Dist(new CDMPunkt(0, 0), new CDMPunkt(3, 4)), Dokl);
            Assert.Equal(5, CDM.Dist(1, 1, 4, 5), Dokl);
        }

        [Fact]
        public void Symetria_OdlPuntuOdProstej_NigdyUjemna()
        {
            Rowne(1, 2, CDM.Symetria(new CDMPunkt(0, 0), new CDMPunkt(2, 4)));

            CDMPunkt p1 = new CDMPunkt(0, 0);
            CDMPunkt p2 = new CDMPunkt(4, 0);
            Assert.Equal(3, CDM.OdlPuntuOdProstej(p1, p2, new CDMPunkt(1, 3)), Dokl);
            // (7, -3) lies past the end of p1–p2 and below it, yet still gives 3: the distance is
            // to the whole line and never negative.
            Assert.Equal(3, CDM.OdlPuntuOdProstej(p1, p2, new CDMPunkt(7, -3)), Dokl);
            Assert.Equal(Math.Sqrt(2), CDM.OdlPuntuOdProstej(p1, new CDMPunkt(1, 1), new CDMPunkt(0, 2)), Dokl);
        }

        [Fact]
        public void Rotacja_StopnieKierunekWokolPunktuKolejnosc()
        {
            CDMKolekcjaPunktow kp = new CDMKolekcjaPunktow();
            kp.Add(new CDMPunkt(2, 1));
            kp.Add(new CDMPunkt(3, 1));
            kp.Add(new CDMPunkt(1, 0));

            // A 90 degree turn about (1, 1) takes (2, 1) to (1, 2). Order is kept and kp is left
            // unchanged.
            CDMKolekcjaPunktow obr = kp.Rotacja(new CDMPunkt(1, 1), 90);
            Assert.Equal(3, obr.listaPkt.Count);
            Rowne(1, 2, obr.listaPkt[0]);
            Rowne(1, 3, obr.listaPkt[1]);
            Rowne(2, 1, obr.listaPkt[2]);
            Rowne(2, 1, kp.listaPkt[0]);
        }
    }
}
