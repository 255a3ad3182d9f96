/*
 * Maps free text, such as a spreadsheet cell, to an InsERT JPK VAT goods marking. The text is
 * lowercased, trimmed and stripped of Polish diacritics. Then fixed rules are tested in order and
 * the first match wins. Each rule accepts a bare number, a two-digit code anywhere in the text, a
 * Polish keyword or the lowercased enum member name. Text matching no rule gives null.
 */
using InsERT;
using System;

namespace Subiekt_excel_import
{
    public static class SzukaczOznaczeniaJpkVat
    {
        /// <summary>
        /// Returns null for null or empty input and for text no rule recognises.
        /// </summary>
        public static OznaczenieTowJpkVatEnum? Znajdz(string wartosc)
        {
            if (String.IsNullOrEmpty(wartosc))
                return null;

            // Normalising first lets the keyword rules below match case and accents. For example,
            // " PALIWA " becomes "paliwa". ToLower follows the current culture.
            wartosc = wartosc
                .ToLower()
                .Trim()
                .Replace("ą", "a")
                .Replace("ć", "c")
                .Replace("ę", "e")
                .Replace("ś", "s")
                .Replace("ń", "n")
                .Replace("ó", "o")
                .Replace("ż", "z")
                .Replace("ź", "z")
                .Replace("ł", "l");

            // Rules run from 01 upward and the first true one returns. Contains also matches a
            // code inside longer text, so "GTU_05" becomes "gtu_05" and hits "05" on the Odpady
            // line. The enum names are lowercased here to compare with the lowercased input.
            if (wartosc == "1" || wartosc.Contains("01") || wartosc.Contains("napoje alkoholowe") || wartosc == "gtaOznaczTowJpkVat01_NapojeAlk".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat01_NapojeAlk;
            if (wartosc == "2" || wartosc.Contains("02") || wartosc.Contains("paliwa") || wartosc == "gtaOznaczTowJpkVat02_Paliwa".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat02_Paliwa;
            if (wartosc == "3" || wartosc.Contains("03") || wartosc.Contains("oleje opalowe") || wartosc.Contains("olejeopal") || wartosc == "gtaOznaczTowJpkVat03_OlejeOpal".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat03_OlejeOpal;
            if (wartosc == "4" || wartosc.Contains("04") || wartosc.Contains("wyroby tytoniowe") || wartosc.Contains("tyton") || wartosc == "gtaOznaczTowJpkVat04_Tyton".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat04_Tyton;
            if (wartosc == "5" || wartosc.Contains("05") || wartosc.Contains("odpady") || wartosc == "gtaOznaczTowJpkVat05_Odpady".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat05_Odpady;
            if (wartosc == "6" || wartosc.Contains("06") || wartosc.Contains("urzadzenia elektroniczne") || wartosc.Contains("urzelektr") || wartosc == "gtaOznaczTowJpkVat06_UrzElektr".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat06_UrzElektr;
            if (wartosc == "7" || wartosc.Contains("07") || wartosc.Contains("pojazy oraz czesci samochodowe") || wartosc.Contains("pojazdy") || wartosc == "gtaOznaczTowJpkVat07_Pojazdy".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat07_Pojazdy;
            if (wartosc == "8" || wartosc.Contains("08") || wartosc.Contains("metale szlachetne oraz nieszlachetne") || wartosc.Contains("metszla") || wartosc == "gtaOznaczTowJpkVat08_MetSzla".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat08_MetSzla;
            if (wartosc == "9" || wartosc.Contains("09") || wartosc.Contains("leki i wyroby medyczne") || wartosc.Contains("leki") || wartosc == "gtaOznaczTowJpkVat09_Leki".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat09_Leki;
            // From 10 to 13 the Contains test on the bare number already covers the exact match.
            if (wartosc == "10" || wartosc.Contains("10") || wartosc.Contains("budynki, budowlne i grunty") || wartosc.Contains("budynki") || wartosc == "gtaOznaczTowJpkVat10_Budynki".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat10_Budynki;
            if (wartosc == "11" || wartosc.Contains("11") || wartosc.Contains("uslugi przenoszenia uprawnien do emisji gazow cieplarnianych") || wartosc.Contains("uslprzenouprgaz") || wartosc == "gtaOznaczTowJpkVat11_UslPrzenoUprGaz".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat11_UslPrzenoUprGaz;
            if (wartosc == "12" || wartosc.Contains("12") || wartosc.Contains("uslugi niematerialne") || wartosc.Contains("uslniemat") || wartosc == "gtaOznaczTowJpkVat12_UslNiemat".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat12_UslNiemat;
            if (wartosc == "13" || wartosc.Contains("13") || wartosc.Contains("uslugi transportowe i magazynowe") || wartosc.Contains("usltransimag") || wartosc == "gtaOznaczTowJpkVat13_UslTransIMag".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat13_UslTransIMag;

            // "0" counts only as an exact value. The no-marking phrases are tested after every
            // category rule. So text that names a category and also contains "brak" gets the
            // category.
            if (wartosc == "0" || wartosc.Contains("nie wymaga") || wartosc.Contains("nie oznaczaj") || wartosc.Contains("brak") || wartosc == "gtaOznaczTowJpkVat00_NieOznaczaj".ToLower()) return OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat00_NieOznaczaj;

            // Reached when nothing matched, including whitespace-only input that trims to empty.
            return null;
        }
    }
}
