/*
 * Supplies UI text in the device's system language from parallel string arrays, one array per
 * language, all indexed by the same number. The first instance survives scene loads and is reached
 * through the static instance. When it is created, it also resets the stored previous level and
 * logs a start event. getString picks an array by the name of Application.systemLanguage and
 * returns the entry at the given index, and falls back to English for languages without a case.
 */
using UnityEngine;

public class LocalizedScript : MonoBehaviour {
	public static LocalizedScript instance;
	// Use this for initialization
	void Awake () {
        
        
        // Only the first instance runs the rest of Awake, so the preference reset and the
        // analytics event happen once while it lives, not again for each copy in a later scene.
        if (instance) {
			Destroy (this.gameObject);
			return;
		}

        
        // PlayerPrefs values persist between launches, so this overwrites any saved PrevLevel with
        // 0 on start.
        PlayerPrefs.SetInt("PrevLevel",0);
        FlurryAnalytics.Instance().LogEvent("FoolMoon Started");
        instance = this;
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// These arrays are serialized, so the initializers are only defaults and values saved in the
	/// Inspector replace them. Every language must keep the same index layout, for example 11 back,
	/// 13 loading, 17 finish-previous-level message, 19 level, 20 completed and 26 skip video.
	/// Removing an empty slot would shift every later index.
	/// </summary>
	[SerializeField]
	string[] English = { "", "", "", "", "", "", "", "", "", "", "", "BACK", "", "LOADING", "INTRO", "PAUSED", "SCORE", "FINISH THE PREVIOUS LEVEL FIRST", "", "LEVEL", "COMPLETED", "", "", "", "COLLECT", "STARS TO UNLOCK", "SKIP VIDEO" };
    /// <summary>
    /// Named Germany, but getString selects it for the German system language.
    /// </summary>
    [SerializeField]
    [Space(5)]
    string[] Germany = { "", "", "", "", "", "", "", "", "", "", "", "ZURÜCK", "", "LADEN", "INTRO", "PAUSIERT", "PUNKTE", "BEENDE ZUERST DAS VORHERIGE LEVEL", "", "LEVEL", "ABGESCHLOSSEN", "", "", "", "SAMMLE", "STERNE ZUM FREISCHALTEN", "VIDEO ÜBERSPRINGEN" };
	[SerializeField]
	[Space(5)]
	string[] Portuguese = { "", "", "", "", "", "", "", "", "", "", "", "VOLTAR", "", "CARREGANDO", "INTRODUÇÃO", "PAUSADO", "PONTUAÇÃO", "TERMINE O NÍVEL ANTERIOR PRIMEIRO", "", "NÍVEL", "CONCLUÍDO", "", "", "", "COLETE", "ESTRELAS PARA DESBLOQUEAR", "PULAR VÍDEO" };
    [SerializeField]
    [Space(5)]
    string[] China_Simplified = { "", "", "", "", "", "", "", "", "", "", "", "返回", "", "加载中", "简介", "已暂停", "得分", "请先完成上一关", "", "关卡", "已完成", "", "", "", "收集", "颗星星以解锁", "跳过视频" };
    [SerializeField]
    [Space(5)]
    string[] China_Traditional = { "", "", "", "", "", "", "", "", "", "", "", "返回", "", "載入中", "簡介", "已暫停", "得分", "請先完成上一關", "", "關卡", "已完成", "", "", "", "收集", "顆星星以解鎖", "跳過影片" };
    [SerializeField]
    [Space(5)]
    string[] Japanese = { "", "", "", "", "", "", "", "", "", "", "", "戻る", "", "読み込み中", "イントロ", "一時停止中", "スコア", "先に前のレベルをクリアしてください", "", "レベル", "クリア", "", "", "", "星を", "個集めてロック解除", "動画をスキップ" };
    [SerializeField]
    [Space(5)]
    string[] Korean = { "", "", "", "", "", "", "", "", "", "", "", "뒤로", "", "로딩 중", "인트로", "일시 정지", "점수", "이전 레벨을 먼저 완료하세요", "", "레벨", "완료", "", "", "", "별", "개를 모아 잠금 해제", "동영상 건너뛰기" };
    [SerializeField]
    [Space(5)]
    string[] Spanish = { "", "", "", "", "", "", "", "", "", "", "", "ATRÁS", "", "CARGANDO", "INTRO", "EN PAUSA", "PUNTUACIÓN", "TERMINA PRIMERO EL NIVEL ANTERIOR", "", "NIVEL", "COMPLETADO", "", "", "", "REÚNE", "ESTRELLAS PARA DESBLOQUEAR", "SALTAR VÍDEO" };
    [SerializeField]
    [Space(5)]
    string[] Dutch = { "", "", "", "", "", "", "", "", "", "", "", "TERUG", "", "LADEN", "INTRO", "GEPAUZEERD", "SCORE", "VOLTOOI EERST HET VORIGE LEVEL", "", "LEVEL", "VOLTOOID", "", "", "", "VERZAMEL", "STERREN OM TE ONTGRENDELEN", "VIDEO OVERSLAAN" };

    [SerializeField]
    [Space(5)]
    string[] French = { "", "", "", "", "", "", "", "", "", "", "", "RETOUR", "", "CHARGEMENT", "INTRO", "EN PAUSE", "SCORE", "TERMINEZ D'ABORD LE NIVEAU PRÉCÉDENT", "", "NIVEAU", "TERMINÉ", "", "", "", "RÉCOLTEZ", "ÉTOILES POUR DÉBLOQUER", "PASSER LA VIDÉO" };

    [SerializeField]
    [Space(5)]
    string[] Italian = { "", "", "", "", "", "", "", "", "", "", "", "INDIETRO", "", "CARICAMENTO", "INTRO", "IN PAUSA", "PUNTEGGIO", "COMPLETA PRIMA IL LIVELLO PRECEDENTE", "", "LIVELLO", "COMPLETATO", "", "", "", "RACCOGLI", "STELLE PER SBLOCCARE", "SALTA VIDEO" };

    [SerializeField]
    [Space(5)]
    string[] Danish = { "", "", "", "", "", "", "", "", "", "", "", "TILBAGE", "", "INDLÆSER", "INTRO", "PAUSE", "POINT", "GENNEMFØR DEN FORRIGE BANE FØRST", "", "BANE", "GENNEMFØRT", "", "", "", "SAML", "STJERNER FOR AT LÅSE OP", "SPRING VIDEO OVER" };

    [SerializeField]
    [Space(5)]
    string[] Finnish = { "", "", "", "", "", "", "", "", "", "", "", "TAKAISIN", "", "LADATAAN", "INTRO", "TAUKO", "PISTEET", "LÄPÄISE EDELLINEN TASO ENSIN", "", "TASO", "LÄPÄISTY", "", "", "", "KERÄÄ", "TÄHTEÄ AVATAKSESI", "OHITA VIDEO" };

    /// <summary>
    /// Malay has no initializer and no case in getString, so a Malay system language gets the
    /// English entries.
    /// </summary>
    [SerializeField]
    [Space(5)]
    string[] Malay;

    [SerializeField]
    [Space(5)]
    string[] Norwegian = { "", "", "", "", "", "", "", "", "", "", "", "TILBAKE", "", "LASTER", "INTRO", "PAUSE", "POENG", "FULLFØR FORRIGE BRETT FØRST", "", "BRETT", "FULLFØRT", "", "", "", "SAMLE", "STJERNER FOR Å LÅSE OPP", "HOPP OVER VIDEO" };

    [SerializeField]
    [Space(5)]
    string[] Swedish = { "", "", "", "", "", "", "", "", "", "", "", "TILLBAKA", "", "LADDAR", "INTRO", "PAUSAD", "POÄNG", "KLARA FÖREGÅENDE BANA FÖRST", "", "BANA", "KLARAD", "", "", "", "SAMLA", "STJÄRNOR FÖR ATT LÅSA UPP", "HOPPA ÖVER VIDEO" };

    [SerializeField]
    [Space(5)]
    string[] Thai = { "", "", "", "", "", "", "", "", "", "", "", "กลับ", "", "กำลังโหลด", "บทนำ", "หยุดชั่วคราว", "คะแนน", "ผ่านด่านก่อนหน้าก่อน", "", "ด่าน", "ผ่านแล้ว", "", "", "", "สะสมดาว", "ดวงเพื่อปลดล็อก", "ข้ามวิดีโอ" };

    /// <summary>
    /// Entries 24 and 25 form one phrase split in two, and Turkish words each half differently from
    /// English, so each language's pair follows its own word order rather than the English split.
    /// </summary>
    [SerializeField]
    [Space(5)]
    string[] Turkish = { "", "", "", "", "", "", "", "", "", "", "", "GERİ", "", "YÜKLENİYOR", "GİRİŞ", "DURAKLATILDI", "PUAN", "ÖNCE BİR ÖNCEKİ BÖLÜMÜ BİTİR", "", "BÖLÜM", "TAMAMLANDI", "", "", "", "KİLİDİ AÇMAK İÇİN", "YILDIZ TOPLA", "VİDEOYU ATLA" };

    [SerializeField]
    [Space(5)]
    string[] Vietnamese = { "", "", "", "", "", "", "", "", "", "", "", "QUAY LẠI", "", "ĐANG TẢI", "GIỚI THIỆU", "TẠM DỪNG", "ĐIỂM", "HÃY HOÀN THÀNH MÀN TRƯỚC", "", "MÀN", "HOÀN THÀNH", "", "", "", "THU THẬP", "NGÔI SAO ĐỂ MỞ KHÓA", "BỎ QUA VIDEO" };
    [SerializeField]
    [Space(5)]
    string[] Indonesian = { "", "", "", "", "", "", "", "", "", "", "", "KEMBALI", "", "MEMUAT", "INTRO", "DIJEDA", "SKOR", "SELESAIKAN LEVEL SEBELUMNYA DULU", "", "LEVEL", "SELESAI", "", "", "", "KUMPULKAN", "BINTANG UNTUK MEMBUKA", "LEWATI VIDEO" };
    [SerializeField]
    [Space(5)]
    string[] Greek = { "", "", "", "", "", "", "", "", "", "", "", "ΠΙΣΩ", "", "ΦΟΡΤΩΣΗ", "ΕΙΣΑΓΩΓΗ", "ΠΑΥΣΗ", "ΒΑΘΜΟΛΟΓΙΑ", "ΟΛΟΚΛΗΡΩΣΕ ΠΡΩΤΑ ΤΟ ΠΡΟΗΓΟΥΜΕΝΟ ΕΠΙΠΕΔΟ", "", "ΕΠΙΠΕΔΟ", "ΟΛΟΚΛΗΡΩΘΗΚΕ", "", "", "", "ΜΑΖΕΨΕ", "ΑΣΤΕΡΙΑ ΓΙΑ ΞΕΚΛΕΙΔΩΜΑ", "ΠΑΡΑΛΕΙΨΗ ΒΙΝΤΕΟ" };

    [SerializeField]
    [Space(5)]
    string[] Russian = { "", "", "", "", "", "", "", "", "", "", "", "НАЗАД", "", "ЗАГРУЗКА", "ВСТУПЛЕНИЕ", "ПАУЗА", "СЧЁТ", "СНАЧАЛА ПРОЙДИТЕ ПРЕДЫДУЩИЙ УРОВЕНЬ", "", "УРОВЕНЬ", "ПРОЙДЕН", "", "", "", "СОБЕРИТЕ", "ЗВЁЗД ДЛЯ ОТКРЫТИЯ", "ПРОПУСТИТЬ ВИДЕО" };

	/// <summary>
	/// numb must lie within the chosen array, which means 0 to 26 for the default arrays. A larger
	/// or negative index throws IndexOutOfRangeException, and so does any index on an array left
	/// empty in the Inspector.
	/// </summary>
	public string getString(int numb){
        // The cases match SystemLanguage enum names as strings. A German device therefore selects
        // Germany, where getString(13) returns LADEN. The language is read again on every call.
        switch (Application.systemLanguage.ToString())
        {
            case "ChineseSimplified":
                return China_Simplified[numb];
            case "ChineseTraditional":
                return China_Traditional[numb];

            case "Danish":
                return Danish[numb];

            case "Dutch":
                return Dutch[numb];

            case "French":
                return French[numb];

            case "Japanese":
                return Japanese[numb];

            case "Finnish":
                return Finnish[numb];

            case "German":
                return Germany[numb];

            case "Greek":
                return Greek[numb];

            case "Indonesian":
                return Indonesian[numb];

            case "Italian":
                return Italian[numb];

            case "Korean":
                return Korean[numb];

            case "Norwegian":
                return Norwegian[numb];

            case "Portuguese":
                return Portuguese[numb];

            case "Russian":
                return Russian[numb];

            case "Spanish":
                return Spanish[numb];

            case "Swedish":
                return Swedish[numb];

            case "Thai":
                return Thai[numb];

            case "Turkish":
                return Turkish[numb];

            case "Vietnamese":
                return Vietnamese[numb];

            // Every unlisted language, including Unknown, falls back to English; for example, a
            // Polish system gets BACK for index 11.
            default:
                return English[numb];
        

        }
    }
}
