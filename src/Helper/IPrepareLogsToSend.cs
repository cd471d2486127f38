namespace Alvario.Modules.Logging.Helper
{
    /// <summary>
    /// Интерфейс класса для обработки и подготовки логов программы для отправки
    /// </summary>
    public interface IPrepareLogsToSend
    {
        #region Public Methods

        /// <summary>
        /// Формирует папку со всеми необходимыми файлами логов, упаковывает эту папку в архив GZ
        /// </summary>
        /// <returns>Путь к файлу или String.Empty в случае ошибки</returns>
        string GetZipLogs();

        /// <summary>
        /// Сохраняет логи во временную папку в папку с соответствующим названием проекта
        /// </summary>
        /// <param name="strTempFolderPath">Путь к временной папке</param>
        /// <returns>Путь к папке</returns>
        LogsResult GetLogFilesAndSaveToTempFolder(string strTempFolderPath);

        /// <summary>
        /// Сохраняет файлы в указываемую папку, если результат копирования нормальный
        /// </summary>
        /// <param name="strPathForSave">Путь к папке, в которую сохранить файлы</param>
        /// <param name="strFolderName">Название папки, в которую сохранить файлы</param>
        /// <param name="inputLogsResult">Результат, собранный отдельныи объектом</param>
        /// <returns>Результат операции - если выбросит исключение, то результат получится не в порядке</returns>
        LogsResult SaveLogFiles(string strPathForSave, string strFolderName, LogsResult inputLogsResult);

        #endregion Public Methods
    }
}
