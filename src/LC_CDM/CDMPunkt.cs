namespace LC_CDM
{
    public class CDMPunkt
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string ID { get; set; } = "";

        public CDMPunkt()
        {
        }
        public CDMPunkt(double x, double y)
        {
            X = x;
            Y = y;
        }

        // nowe punkty odsunięte o d; na kanwie Y rośnie w dół, więc w górę to -Y
        public CDMPunkt PolarG(double d)
        {
            return new CDMPunkt(X, Y - d);
        }
        public CDMPunkt PolarD(double d)
        {
            return new CDMPunkt(X, Y + d);
        }
        public CDMPunkt PolarL(double d)
        {
            return new CDMPunkt(X - d, Y);
        }
        public CDMPunkt PolarP(double d)
        {
            return new CDMPunkt(X + d, Y);
        }
    }
}
