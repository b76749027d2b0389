using System.Windows.Forms;

namespace wMBus_Util
{
    /// <summary>
    /// Основа вкладки: какие кнопки чтения, записи и очистки доступны и как они называются.
    /// </summary>
    public class BazeFrame : UserControl
    {
        protected bool isR;
        protected bool isW;
        protected bool isC;
        protected string nameBtnR = "Прочитать";
        protected string nameBtnW = "Записать";
        protected string nameBtnC = "Очистить";

        public bool isRead() { return isR; }
        public bool isWrite() { return isW; }
        public bool isClear() { return isC; }
        public string GetBRName() { return nameBtnR; }
        public string GetBWName() { return nameBtnW; }
        public string GetBCName() { return nameBtnC; }

        public virtual void Read(RoutDrv rd) { }
        public virtual void Write(RoutDrv wr) { }
        public virtual void Clear(RoutDrv wr) { }
    }
}
