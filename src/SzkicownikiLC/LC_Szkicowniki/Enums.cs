/*
 * Declares enumerations only, with no behaviour; each member takes its default integer value,
 * counting from zero.
 */
namespace LC_Szkicowniki
{
  // wyliczenie rozmiarów
  public enum Skala
  {
    /// <summary>
    /// An integer cast gives a member's position in this list, not the ratio: skala_1_10 is 4.
    /// </summary>
    skala_1_1, skala_1_2, skala_1_3, skala_1_5, skala_1_10, skala_1_15,
    skala_1_20, skala_1_25, skala_1_30, skala_1_50, skala_1_100, 
    skala_1_150, skala_1_200, skala_1_250, skala_1_500
  }
  // wyliczenie do grota zamkniętego i otwartego
  public enum Grot
  {
    Otwarty, Zamkniety
  }
  
  public enum Jednostki
  {
    mm, cm, m
  }

  public enum OsieJakoStrzalki { XY, XZ }

  public enum KierOsiX { Gora, Dol, Prawo, Lewo }

  /// <summary>
  /// Shares member names with KierOsiX but is a separate type, so converting between them needs an
  /// explicit cast.
  /// </summary>
  public enum KierOdsuniecia { Gora, Dol, Prawo, Lewo }

  public enum GrotCzyLotka { Grot, Strzalka}
}
