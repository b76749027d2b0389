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

        /// <summary>
        /// Причина неудачи обмена функцией func для списка вкладки.
        /// </summary>
        protected static string Fault(RoutDrv rd, TypeFunc func)
        {
            if (rd.TpRes == TypeResponse.trNoResp)
                return ": нет ответа";
            return func == 0 ? ": отказ, программа не зарегистрирована" : ": ошибочный ответ";
        }

        public virtual void Read(RoutDrv rd) { }
        public virtual void Write(RoutDrv wr) { }
        public virtual void Clear(RoutDrv wr) { }
    }
}
