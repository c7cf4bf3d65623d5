namespace QUALARA.Fennozo.Resources.IntegratedCRSWPF {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca delle stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    public partial class Resources {
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Carburante.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Paliwo.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Combustible.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Топливо.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Gorivo.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Bränsle.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Паливо.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide disposable equipments.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul engangsudstyr.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide disposable equipments.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar los equipos desechables.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota kertakäyttövälineistö.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer les matériels à usage unique.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Einwegausrüstung ausblenden.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a להסתיר חד פעמיים.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij jednokratnu opremu.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Egyszerhasználatos eszköz elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nascondi le attrezzature monouso.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Verbergen wegwerpmateriaal.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_NLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul engangsutstyr.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Schowaj jednorazowy sprzęt.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar equipamentos de utilização única.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Скрыть одноразовое оборудование.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Prikaži enkratne opreme.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Dölj engångsutrustning.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Сховати одноразове обладнання.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_DEAC_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide heavy equipments.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul tungt udstyr.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide heavy equipments.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar los equipos pesados.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota raskasvälineistö.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer les matériels lourds.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Schwere Geräte ausblenden.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a להסתיר ציוד כבד.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij teška oprema.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nehéz eszköz elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nascondi le attrezzature pesanti.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Zware uitrusting verbergen.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_NLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul tungt utstyr.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ukryj ciężki sprzęt.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar equipamentos pesados.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Спрятать тяжелое оборудование.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Prikaži težke opreme.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Dölj tung utrustning.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Сховати важке обладнання.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_FIRE_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide information box.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul informationsboks.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide information box.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar cuadro de información.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota tietolaatikko.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer cadre d&apos;information.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ausblendfeld.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a הסתרת שדה יעד.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij okvir informacija.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Információs szövegdoboz elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nasconde la cornice di informazioni.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Verbergen informatievenster.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_NLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul informasjonsramme.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Informacja, skrzynka Ukryj.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar a caixa de informações.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Скрыть окно информации.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Prikaži škatla informacij.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Dölj informationsruta.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Сховати рамку інформації.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_INFO_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide legend.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul forklaring.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide legend.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar leyenda.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota selite.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer légende.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ausblendlegende.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a הסתרת אגדה.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij legendu.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Szimbólumok elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nascondi legenda.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Legenda verbergen.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_NLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul forklaring.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Legenda Ukryj.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar legenda.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Скрыть легенду.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Prikaži legendo.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Dölj legend.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Сховати умовно-графічне представлення.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_LGND_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide recovery.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul redningskøretøj.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide recovery.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar vehículo de recuperación.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota palautusajoneuvo.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer véhicule de récupération.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ausblendung der Rettung.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a הסתרת הבאה.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij oporavak.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Kiürítőjármű elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nascondi il veicolo di recupero.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Verbergen herstel.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_NLD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul redningskjøretøyet.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ukryj Recovery.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_POL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar veículo de recuperação.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_POR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Скрыть Recovery.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_RUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Prikaži Recovery.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_SLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Dölj återställa.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_SWE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Сховати аварійно-рятувальний автомобіль.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_RECOVERY_UKR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide roof.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_CZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Skjul tag.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_DAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Hide roof.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Ocultar techo.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ESP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Piilota katto.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_FIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Masquer tracé du toit.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_FRA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Zeichnung Dach verbergen.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_GER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a הסתר גג.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Sakrij krovni šrafirani dio.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HRV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Tető elrejtése.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_HUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Nascondi il tetto.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_ITA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa adattata simile a Verberg dak.
        /// </summary>
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_HIDE_ROOF_NLD", resourceCulture);
            }
        }
    }
}
